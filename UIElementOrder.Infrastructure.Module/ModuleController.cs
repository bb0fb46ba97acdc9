/*
 * Adds a top menu item "A" with sub-items "A1" and "A2" to the work item's main menu extension
 * site, and removes it again, in response to broker events whose string data is "A". Run is the
 * entry point, but its service and view steps do nothing. The added item is kept in a field so the
 * remove handler can take that same instance off the site.
 */
using System;
using System.Collections.Generic;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.EventBroker;
using System.Windows.Forms;
using UIElementOrder.Infrastructure.Interface;
using UIElementOrder.Infrastructure.Interface.Constants;

namespace UIElementOrder.Infrastructure.Module
{
    public class ModuleController : WorkItemController
    {
        /// <summary>
        /// Null until the first add event, then replaced on each add, so only the most recently
        /// added item can be removed.
        /// </summary>
        ToolStripMenuItem TopTi;
        public override void Run()
        {
            AddServices();
            AddViews();
        }

        private void AddServices()
        {
        }

        private void ExtendMenu()
        {
            UIExtensionSite menuUIExSite = base.WorkItem.UIExtensionSites[UIExtensionSiteNames.MainMenu];
            TopTi = new ToolStripMenuItem("A");
            ToolStripMenuItem A1 = new ToolStripMenuItem("A1");
            ToolStripMenuItem A2 = new ToolStripMenuItem("A2");
            TopTi.DropDownItems.Add(A1);
            TopTi.DropDownItems.Add(A2);
            menuUIExSite.Add(TopTi);
        }
        private void UnExtendMenu()
        {
            UIExtensionSite menuUIExSite = base.WorkItem.UIExtensionSites[UIExtensionSiteNames.MainMenu];
            // A remove event that arrives before any add event skips the site untouched.
            if (TopTi != null)
            {
                menuUIExSite.Remove(TopTi);
            }
        }
        private void ExtendToolStrip()
        {
        }

        private void AddViews()
        {
        }

        /// <summary>
        /// ThreadOption.UserInterface makes the broker call this handler on the UI thread, where
        /// the menu is changed.
        /// </summary>
        [EventSubscription(EventTopicNames.AddUserInterfaceExtensions, ThreadOption.UserInterface)]
        public void OnAddUserInterfaceExtensions(object sender, EventArgs<string> eventArgs)
        {
            if (eventArgs.Data == "A")
            {
                ExtendMenu();
            }
        }
        [EventSubscription(EventTopicNames.RemoveUserInterfaceExtensions, ThreadOption.UserInterface)]
        public void OnRemoveUserInterfaceExtensions(object sender, EventArgs<string> eventArgs)
        {
            if (eventArgs.Data == "A")
            {
                UnExtendMenu();
            }
        }
    }
}
