// Stand-in for Microsoft.Practices.CompositeUI.WinForms of the Composite UI library: a small
// working replacement written from this program's callers. A deck workspace shows the last smart
// part it was given on top of the others.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI.SmartParts;

namespace Microsoft.Practices.CompositeUI.WinForms
{
    public class DeckWorkspace : Panel, IWorkspace
    {
        private readonly List<object> smartParts = new List<object>();

        public ReadOnlyCollection<object> SmartParts
        {
            get { return smartParts.AsReadOnly(); }
        }

        public void Show(object smartPart, ISmartPartInfo smartPartInfo)
        {
            Control control = (Control)smartPart;
            if (!smartParts.Contains(smartPart))
            {
                smartParts.Add(smartPart);
                control.Dock = DockStyle.Fill;
                Controls.Add(control);
            }
            control.BringToFront();
        }
    }
}
