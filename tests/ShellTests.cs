/*
 * Composes the full shell with ShellApplication.Compose and checks, through the
 * IiLevelShellService in the root work item, how configured menus, toolbar items, explorer bar
 * groups and context menus are built and kept in step. Each test composes its own application and
 * reads the form's controls directly.
 */
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinExplorerBar;
using Microsoft.Practices.CompositeUI.Commands;
using MimeRia.Infrastructure.Interface.Services;
using UIElementOrder.Shell;
using Xunit;

namespace UIElementOrder.Tests
{
    public class ShellTests
    {
        /// <summary>
        /// Finds a toolbar item by Name; the string indexer of ToolStripItemCollection gives null
        /// for an unknown name, so a missing tool shows up as a null reference in the caller's
        /// assertion.
        /// </summary>
        private static ToolStripItem Tool(ShellApplication app, string name)
        {
            return app.Form.ToolBar.Items[name];
        }

        [Fact]
        public void MenusAndToolbarComeFromTheConfiguration()
        {
            ShellApplication app = ShellApplication.Compose();
            ToolStripMenuItem status = (ToolStripMenuItem)app.Form.MainMenu.Items["StatusMenu"];
            Assert.Equal(new[] { "Open", "Closed", "Retired" }, status.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
            // Items keep their configured order; the empty name at index 2 is the separator
            // between the A and B tools.
            Assert.Equal(new[] { "AddA", "RemoveA", "", "AddB", "RemoveB" }, app.Form.ToolBar.Items.Cast<ToolStripItem>().Select(i => i.Name));
            Assert.IsType<ToolStripSeparator>(app.Form.ToolBar.Items[2]);
            ToolStripItem retired = status.DropDownItems["RetiredStatus"];
            Assert.False(retired.Enabled);
            // Setting Enabled from outside does not re-enable the configured item, as the next
            // assertion shows.
            retired.Enabled = true;
            Assert.False(retired.Enabled);

            IiLevelShellService shell = app.RootWorkItem.Services.Get<IiLevelShellService>();
            shell.ShowStatus("Closed");
            shell.ShowStatus("Open");
            // Showing Open after Closed leaves only Open checked, so each ShowStatus clears the
            // previous mark.
            Assert.Equal(new[] { true, false, false }, status.DropDownItems.Cast<ToolStripMenuItem>().Select(i => i.Checked));
            ToolStripMenuItem added = shell.AddMenuItem("StatusMenu", "Archived", "", Keys.None);
            Assert.Same(added, status.DropDownItems[3]);
        }

        [Fact]
        public void GroupSwitchingShowsTheGroupModulesItems()
        {
            ShellApplication app = ShellApplication.Compose();
            IiLevelShellService shell = app.RootWorkItem.Services.Get<IiLevelShellService>();
            // Both builds run first, so the two additions below check that items added late still
            // land in the built menu and toolbar.
            shell.BuildAllMenus("JobManager");
            shell.BuildToolBar("Tracking");
            // Items added once the build is over.
            Assert.Same(shell.AddMenuItem("JobsMenu", "Archive", "", Keys.None), ((ToolStripMenuItem)app.Form.MainMenu.Items["JobsMenu"]).DropDownItems["Archive"]);
            shell.AddToolbarItem("Export", "Export", "", "Export jobs", "MainToolBar", "RefreshTracking", false);
            Assert.Equal("Export jobs", Tool(app, "Export").ToolTipText);
            ToolStripMenuItem jobs = (ToolStripMenuItem)app.Form.MainMenu.Items["JobsMenu"];
            ToolStripItem dummy = jobs.DropDownItems["Dummy"];
            UltraExplorerBarGroup[] groups = app.Form.LeftWorkspace.Groups.ToArray();
            Assert.Equal(new[] { "Job Manager", "Tracking" }, groups.Select(g => g.Text));

            // Clicking Tracking makes it the active group: its RefreshTracking tool and the AddA
            // tool show, JobsMenu hides, and StatusMenu stays visible.
            app.Form.LeftWorkspace.ClickGroup(groups[1]);
            Assert.Equal("Tracking", shell.ActiveGroupText);
            Assert.True(Tool(app, "RefreshTracking").Available && Tool(app, "AddA").Available);
            Assert.False(jobs.Available);
            Assert.True(app.Form.MainMenu.Items["StatusMenu"].Available);

            // Expanding a group switches the active group just as clicking does; Job Manager
            // brings JobsMenu back with item 1 shown and Dummy still hidden, and hides the
            // Tracking tool.
            app.Form.LeftWorkspace.ExpandGroup(groups[0]);
            Assert.Equal("Job Manager", shell.ActiveGroupText);
            Assert.True(jobs.Available);
            Assert.False(dummy.Available);
            Assert.True(jobs.DropDownItems[1].Available);
            Assert.False(Tool(app, "RefreshTracking").Available);
        }

        [Fact]
        public void ContextMenusAreBuiltOnceAndFollowNamesGroupsAndCommands()
        {
            ShellApplication app = ShellApplication.Compose();
            IiLevelShellService shell = app.RootWorkItem.Services.Get<IiLevelShellService>();
            System.Windows.Forms.ContextMenu menu = shell.BuildContextMenu("Tracking");
            // The same instance comes back for the same group, so later enable, disable and add
            // calls act on the menu built here.
            Assert.Same(menu, shell.BuildContextMenu("Tracking"));
            Assert.Equal(new[] { "Refresh", "Export" }, menu.MenuItems.Cast<MenuItem>().Select(i => i.Name));
            MenuItem export = menu.MenuItems["Export"];
            Assert.Equal("CSV", export.MenuItems[0].Text);

            shell.DisableContextMenus("Tracking", "Refresh");
            Assert.False(menu.MenuItems["Refresh"].Enabled);
            shell.EnableContextMenus("Tracking", new[] { "Refresh" });
            shell.EnableContextMenus("Tracking", "Job Manager");
            Assert.True(menu.MenuItems["Refresh"].Enabled);
            Assert.False(export.Enabled);

            // Disabling by command name reaches every element bound to that command, here the
            // context item Refresh and the toolbar tool AddA.
            shell.DisableUIElementsForCommandNames(new[] { "RefreshTracking", "AddA" });
            Assert.False(menu.MenuItems["Refresh"].Enabled);
            Assert.False(Tool(app, "AddA").Enabled);
            shell.EnableUIElementsForCommandNames("RefreshTracking", "AddA");
            Assert.True(menu.MenuItems["Refresh"].Enabled && Tool(app, "AddA").Enabled);

            shell.AddMenuItemToContextMenu(menu, "Export", "ExportCsv", "PDF", "");
            Assert.Equal("PDF", export.MenuItems[1].Text);
            // Removing ExportCsv leaves Export with no children, so the CSV item goes as well as
            // PDF.
            shell.RemoveContextMenuItem(menu, "ExportCsv");
            Assert.Empty(export.MenuItems);

            // The command's Status drives the bound item: Disabled greys it but keeps it visible,
            // Unavailable hides it.
            Command refresh = app.RootWorkItem.Commands["RefreshTracking"];
            refresh.Status = CommandStatus.Disabled;
            Assert.False(menu.MenuItems["Refresh"].Enabled);
            Assert.True(menu.MenuItems["Refresh"].Visible);
            refresh.Status = CommandStatus.Unavailable;
            Assert.False(menu.MenuItems["Refresh"].Visible);
        }
    }
}
