// Stand-in for Infragistics.Win.UltraWinExplorerBar and Infragistics.Practices.CompositeUI.WinForms
// of the Infragistics controls library, written from this program's callers. The explorer-bar
// workspace is a working workspace: each smart part shown gets a group with a header button and
// becomes the active group; clicking a header raises GroupClick and then Click.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinExplorerBar;
using Microsoft.Practices.CompositeUI.SmartParts;

namespace Infragistics.Win.UltraWinExplorerBar
{
    /// <summary>A group of the explorer bar, holding one smart part.</summary>
    public class UltraExplorerBarGroup
    {
        public string Text { get; set; }

        internal object SmartPart { get; set; }
        internal Button Header { get; set; }
    }

    public class GroupEventArgs : EventArgs
    {
        public GroupEventArgs(UltraExplorerBarGroup group)
        {
            Group = group;
        }

        public UltraExplorerBarGroup Group { get; private set; }
    }

    public delegate void GroupClickEventHandler(object sender, GroupEventArgs e);
    public delegate void GroupExpandedEventHandler(object sender, GroupEventArgs e);
}

namespace Infragistics.Practices.CompositeUI.WinForms
{
    /// <summary>Smart part information with the group's image.</summary>
    public class UltraExplorerBarSmartPartInfo : SmartPartInfo
    {
        public Image Image { get; set; }
    }

    /// <summary>
    /// Shows each smart part in a group: the group headers stacked at the top and the active
    /// group's smart part filling the rest.
    /// </summary>
    public class UltraExplorerBarWorkspace : Panel, IWorkspace
    {
        private readonly List<UltraExplorerBarGroup> groups = new List<UltraExplorerBarGroup>();
        private UltraExplorerBarGroup activeGroup;

        public event GroupClickEventHandler GroupClick;
        public event GroupExpandedEventHandler GroupExpanded;

        public ReadOnlyCollection<UltraExplorerBarGroup> Groups
        {
            get { return groups.AsReadOnly(); }
        }

        public ReadOnlyCollection<object> SmartParts
        {
            get { return groups.ConvertAll(g => g.SmartPart).AsReadOnly(); }
        }

        /// <summary>The group whose smart part is shown; setting it raises nothing.</summary>
        public UltraExplorerBarGroup ActiveGroup
        {
            get { return activeGroup; }
            set
            {
                activeGroup = value;
                foreach (UltraExplorerBarGroup group in groups)
                {
                    Control control = group.SmartPart as Control;
                    if (control != null)
                        control.Visible = group == value;
                }
                if (value != null && value.SmartPart is Control)
                    ((Control)value.SmartPart).BringToFront();
            }
        }

        /// <summary>Adds a group titled from the info holding the smart part, and makes it active.</summary>
        public void Show(object smartPart, ISmartPartInfo smartPartInfo)
        {
            UltraExplorerBarGroup group = new UltraExplorerBarGroup();
            group.Text = smartPartInfo == null ? string.Empty : smartPartInfo.Title;
            group.SmartPart = smartPart;
            group.Header = new Button();
            group.Header.Text = group.Text;
            group.Header.Dock = DockStyle.Top;
            UltraExplorerBarSmartPartInfo info = smartPartInfo as UltraExplorerBarSmartPartInfo;
            if (info != null)
                group.Header.Image = info.Image;
            group.Header.Click += delegate { ClickGroup(group); };
            Control control = smartPart as Control;
            if (control != null)
            {
                control.Dock = DockStyle.Fill;
                Controls.Add(control);
            }
            // Headers docked in the order shown; the active smart part is docked last (fills).
            Controls.Add(group.Header);
            group.Header.BringToFront();
            groups.Add(group);
            ActiveGroup = group;
        }

        /// <summary>What a click on the group's header does: activate it, raise GroupClick, then Click.</summary>
        public void ClickGroup(UltraExplorerBarGroup group)
        {
            ActiveGroup = group;
            if (GroupClick != null)
                GroupClick(this, new GroupEventArgs(group));
            OnClick(EventArgs.Empty);
        }

        /// <summary>What expanding the group does: activate it and raise GroupExpanded.</summary>
        public void ExpandGroup(UltraExplorerBarGroup group)
        {
            ActiveGroup = group;
            if (GroupExpanded != null)
                GroupExpanded(this, new GroupEventArgs(group));
        }
    }
}
