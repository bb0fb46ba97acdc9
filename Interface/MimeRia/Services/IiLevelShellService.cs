/*
 * Declares the shell service for menus and toolbars chosen by module name, explorer bar groups,
 * and context menus built per group name. Items are addressed by name, by command name or through
 * a context menu object. Enable and disable members mostly come in pairs, and ActiveGroupText is
 * the only state the interface exposes.
 */
using System.Drawing;
using System.Windows.Forms;

namespace MimeRia.Infrastructure.Interface.Services
{
    /// <summary>Builds and switches the shell's menus, toolbars, explorer bar groups and context menus.</summary>
    public interface IiLevelShellService
    {
        string ActiveGroupText { get; set; }

        void BuildAllExplorerBarGroups();
        void AddGroupToExplorerBarWorkspace(string groupName, string smartpartTitle, string commandName);
        void AddGroupToExplorerBarWorkspace(string groupName, string smartpartTitle, Image image, string commandName);
        void AddGroupToExplorerBarWorkspace(string groupName, string smartpartTitle, string commandName, string workitemID);
        ToolStripMenuItem AddMenuItem(string parentName, string menuText, string commandName, Keys shortCutKey);
        void BuildAllMenus(string moduleName);
        void BuildToolBar(string moduleName);
        void AddToolbarItem(string name, string toolbarText, string imageString, string tooltipText, string siteName, string commandName, bool addSeperator);
        void ShowToolBar(string moduleName);
        void ShowMenu(string moduleName);
        void ShowStatus(string menuitem);
        void DisableMenusItems(params string[] menuItems);
        void EnableMenusItems(params string[] menuItems);
        void DisableToolbarItems(params string[] toolbarItems);
        void EnableToolbarItems(params string[] toolbarItems);
        void DisableUIElementsForCommandNames(string[] commandNames);
        void EnableUIElementsForCommandNames(params string[] commandNames);
        /// <summary>
        /// The full name is needed because the enclosing namespace MimeRia.Infrastructure.Interface
        /// declares its own ContextMenu class, and that class would be found before the using
        /// directive's type.
        /// </summary>
        System.Windows.Forms.ContextMenu BuildContextMenu(string groupName);
        bool AddMenuItemToContextMenu(System.Windows.Forms.ContextMenu cntxMenu, string parentMenuId, string menuId);
        bool AddMenuItemToContextMenu(System.Windows.Forms.ContextMenu cntxMenu, string parentMenuId, string menuId, string menuText, string commandName);
        bool RemoveContextMenuItem(System.Windows.Forms.ContextMenu cntxMenu, params string[] menuIds);
        /// <summary>
        /// A call with two strings, such as EnableContextMenus("a", "b"), binds to this overload.
        /// To reach the params overload with one item, pass a string array.
        /// </summary>
        void EnableContextMenus(string cntxGroupName, string groupName);
        void EnableContextMenus(string groupName, params string[] menuItems);
        void DisableContextMenus(string groupName, params string[] menuItems);
        void EnableContextMenus(System.Windows.Forms.ContextMenu cntxMenu, params string[] menuItems);
        void DisableContextMenus(System.Windows.Forms.ContextMenu cntxMenu, params string[] menuItems);
    }
}
