/*
 * Finds the workspace that shows a given smart part. It searches the workspaces of a work item,
 * then those of each ancestor in turn, and returns the first one whose SmartParts contains the
 * part, or null.
 */
#region USING DIRECTIVES

#region NameSpaces

using System;
using System.Collections.Generic;

using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.SmartParts;

using MimeRia.Infrastructure.Interface.Services;

#endregion

#endregion

namespace MimeRia.Infrastructure.Library.Services
{
    public class WorkspaceLocatorService : IWorkspaceLocatorService
    {
        #region Methods

        #region Public Methods

        public IWorkspace FindContainingWorkspace(WorkItem workItem, object smartPart)
        {
            WorkItem current = workItem;

            while (current != null)
            {
                foreach (KeyValuePair<string, IWorkspace> pair in current.Workspaces)
                {
                    if(pair.Value.SmartParts.Contains(smartPart))
                    {
                        return pair.Value;
                    }
                }
                
                // Climbing through Parent makes the innermost match win. The loop ends at the
                // root, or at once for a null workItem.
                current = current.Parent;
            }

            return null;
        }

        #endregion
        #endregion
    }
}
