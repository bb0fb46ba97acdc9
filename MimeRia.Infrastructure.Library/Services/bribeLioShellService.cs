/*
 * Builds the shell's menus, toolbars, context menus and explorer-bar groups from configuration
 * read through the config service, and then shows, hides, enables or disables them. BuildAllMenus
 * and BuildToolBar walk the configured UI elements of one module. For each element,
 * BuildUIElements stores it in the uiElement field before calling AddMenuItem or AddToolbarItem,
 * which read it for register, drop-down, enabled and visible settings and then clear it. Created
 * controls are kept in name-keyed hashtables, and uiCommandMap records the command each name
 * invokes, so later calls can find controls by item name or by command name. Clicking or expanding
 * an explorer group sets ActiveGroupText, which maps the group title to a module and shows only
 * that module's items.
 */
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Practices.CompositeUI.WinForms;
using Infragistics.Win.UltraWinExplorerBar;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.Services;
using MimeRia.Infrastructure.Interface;
using MimeRia.Infrastructure.Interface.Services;
using MimeRia.Infrastructure.Library.Properties;
using System;
using MimeRia.Infrastructure.Interface.Constants;
using MimeRia.Infrastructure.Library.Helper;
using ContextMenu = System.Windows.Forms.ContextMenu;


namespace MimeRia.Infrastructure.Library.Services
{
    public class bribeLioShellService : IiLevelShellService
    {
        #region Private Fields
        /// <summary>
        /// Root work item; supplies workspaces, UI extension sites, commands, smart parts, child
        /// work items and the AuthZService used on every created control.
        /// </summary>
        private bribeLioWorkItem bribeLioWorkItem;
        private IiLevelConfigService configService;
        /// <summary>
        /// Left explorer-bar workspace, fetched on first use by SetExplorerBarWorkspace; the
        /// ActiveGroupText getter dereferences it, so a group must have been added first.
        /// </summary>
        private UltraExplorerBarWorkspace explorerWorkSpace;
        /// <summary>
        /// Loaded once in the constructor; its UI element list and explorer groups drive the build,
        /// show and module-lookup methods.
        /// </summary>
        private ShellSettings shellSettings;
        /// <summary>
        /// Config element currently being built; reset to null after each AddMenuItem or
        /// AddToolbarItem, so a direct public call to either sees null and uses defaults.
        /// </summary>
        private UIElement uiElement;

        /// <summary>
        /// Modules whose menu items ShowMenu keeps visible whatever group is active.
        /// </summary>
        private ArrayList primaryModules = new ArrayList();
        private string activeGroupText = string.Empty;

        private ExplorerBarGroups groups;
        /// <summary>
        /// Refreshed on each BuildContextMenu call; AddMenuItemToContextMenu reads it, so a context
        /// menu must have been built before items are added to one.
        /// </summary>
        private ContextMenus ctxMenus;
        /// <summary>
        /// Toolbar items by name, plus their separators under name + "Separator"; Hashtable.Add
        /// throws on a duplicate key, so each name can be added only once.
        /// </summary>
        private Hashtable toolbars = new Hashtable();
        /// <summary>
        /// Built context menus by group name; BuildContextMenu returns the stored menu instead of
        /// building it again.
        /// </summary>
        private Hashtable contextmenus = new Hashtable();
        private Hashtable menuitems = new Hashtable();
        /// <summary>
        /// Maps an item name to its command name; context menu entries use the key "name|group" so
        /// the same item name in two groups does not collide.
        /// </summary>
        private Hashtable uiCommandMap = new Hashtable();
        #endregion


        #region Constructor
        public bribeLioShellService([ServiceDependency] bribeLioWorkItem bribeLioWorkItem,
            [ServiceDependency] IiLevelConfigService configService )
        {
            primaryModules.Add("Shell");
            primaryModules.Add("Users");
            primaryModules.Add("Reports");
            primaryModules.Add("CutConfig");
            primaryModules.Add("Workflow");
            this.bribeLioWorkItem = bribeLioWorkItem;
            this.configService = configService;
            // Shell settings are read once here and never reloaded, so later configuration changes
            // do not reach ShowToolBar, ShowMenu or GetModuleName.
            shellSettings = configService.GetConfig<ShellSettings>() as ShellSettings;
        }
        #endregion

        #region Public Methods

        #region Explorer Bar

        #region BuildAllExplorerBarGroups
        /// <summary>
        /// Loads all explorer group
        /// </summary>
        public void BuildAllExplorerBarGroups()
        {
            // Each configured group's image comes from the resource manager by ImageName; an
            // unknown name yields null and the group is shown without an image.
            groups = this.configService.GetConfig<ExplorerBarGroups>() as ExplorerBarGroups;

            foreach (Group g in groups.GroupCollection)
            {
                AddGroupToExplorerBarWorkspace(g.Name, g.SmartPartTitle,
                    global::MimeRia.Infrastructure.Library.Properties.Resources.ResourceManager.GetObject(g.ImageName) as Image, g.CommandName);
            }
        }
        #endregion

        #region AddGroupToExplorerBarWorkspace
        public void AddGroupToExplorerBarWorkspace(string groupName, string smartpartTitle, string commandName)
        {
            // Goes through the four-string overload, which resolves the image from the group's
            // configuration and looks the smart part up in the root work item.
            AddGroupToExplorerBarWorkspace(groupName, smartpartTitle, commandName, string.Empty);
        }

        public void AddGroupToExplorerBarWorkspace(string groupName, string smartpartTitle, Image image,
            string commandName)
        {
            AddGroupToExplorerBarWorkspace(groupName, smartpartTitle, image, commandName, string.Empty);
        }
        #endregion

        #region explorerWorkSpace_GroupClick
        private void explorerWorkSpace_GroupClick(object sender, GroupEventArgs e)
        {
        	// Clears TopMostDisplayed before the active group is switched; the ActiveGroupText
        	// setter already refreshes toolbars and menus for the new module.
        	bribeLioWorkItem.TopMostDisplayed = false;
            ActiveGroupText = e.Group.Text;
            ShowToolBar(GetModuleName(e.Group.Text));
            ShowMenu(GetModuleName(e.Group.Text));

        }
        #endregion


        #endregion

        #region AddMenuItem
        /// <summary>
        /// Adds Menu Item
        /// </summary>
        public ToolStripMenuItem AddMenuItem(string parentName, string menuText, string commandName, Keys shortCutKey)
        {
            // The menu text is also used as the item's name, so the name-keyed lookups in
            // menuitems and uiCommandMap use the visible text; no image is set.
            return AddMenuItem(parentName, menuText,string.Empty,menuText, commandName, shortCutKey);
        }
        #endregion

        #region AddToolbarItem

        #region BuildAllMenus
        /// <summary>
        /// BuildUIElements does not read its element type argument; it creates every menu and
        /// toolbar element configured for the module.
        /// </summary>
        public void BuildAllMenus(string moduleName)
        {
            bribeLioWorkItem.UpdateStatusOnLoadingScreen(moduleName + " Menus");
            this.BuildUIElements(moduleName, "Menu");
        }
        #endregion

        public void BuildToolBar(string moduleName)
        {
            bribeLioWorkItem.UpdateStatusOnLoadingScreen(moduleName + " Toolbars");
            this.BuildUIElements(moduleName, "ToolBar");

        }


        #endregion

        #region SetExplorerBarWorkspace
        private void SetExplorerBarWorkspace()
        {
            if (explorerWorkSpace == null)
                explorerWorkSpace = bribeLioWorkItem.Workspaces["LeftWorkspace"] as UltraExplorerBarWorkspace;
        }
        #endregion

        #region BuildContextMenu

        public ContextMenu BuildContextMenu(string groupName)
        {
            // Configuration is reread on every call, even when a cached menu is returned.
            ctxMenus = configService.GetConfig<ContextMenus>() as ContextMenus;
            if (contextmenus.ContainsKey(groupName))
            {
                return contextmenus[groupName] as ContextMenu;
            }

            // An item nests under a parent only when the parent is already a top-level item of
            // this menu, so the parent must come earlier in the configuration; otherwise the item
            // is added at top level.
            ContextMenu contextMenu = new ContextMenu();
            MenuItem ctxMenuItem;
            foreach (MimeRia.Infrastructure.Interface.ContextMenu ctxMenu in ctxMenus)
            {
                if (groupName == ctxMenu.GroupName)
                {
                    ctxMenuItem = CreateContextMenuItem(ctxMenu.Name, ctxMenu.Text,
                            ctxMenu.CommandName);
                    // Uses the "name|group" key that EnableDisableUIElementsForCommandName later
                    // splits; rebuilding the same group is avoided by the cache, since Add throws
                    // on a repeated key.
                    uiCommandMap.Add(ctxMenu.Name + "|" + groupName, ctxMenu.CommandName);
                    if (ctxMenu.ParentMenuId != "" && contextMenu.MenuItems.ContainsKey(ctxMenu.ParentMenuId))
                    {
                        contextMenu.MenuItems[ctxMenu.ParentMenuId].MenuItems.Add(ctxMenuItem);
                    }
                    else
                    {
                        contextMenu.MenuItems.Add(ctxMenuItem);
                    }
                }
            }
            // Cached even when no configured item matched, so a group without items keeps an empty
            // menu.
            contextmenus.Add(groupName, contextMenu);
            return contextMenu;
        }
        #endregion

        #region CreateContextMenuItem
        private MenuItem CreateContextMenuItem(string ctxMenuName, string ctxMenuText,
            string ctxCommandName)
        {
            MenuItem menuItem = new MenuItem(ctxMenuText);
            menuItem.Name = ctxMenuName;
            // Policy is applied by the item's name before any command is attached; a command
            // handler is added only when a command name is configured.
            bribeLioWorkItem.AuthZService.ApplyPolicyToControl(menuItem, ctxMenuName);

            if (!string.IsNullOrEmpty(ctxCommandName))
                AddCommandHandler(menuItem, ctxCommandName, ControlEvents.CLICK,
                    bribeLioWorkItem);
             
            return menuItem;
        }
        #endregion


        #region AddMenuItem

        /// <summary>
        /// Reads the uiElement field for registration, enabled and visible settings; callers other
        /// than BuildUIElements leave it null, so those settings are skipped.
        /// </summary>
        private ToolStripMenuItem AddMenuItem(string parentName, string menuName, string imageString,
            string menuText, string commandName, Keys shortCutKey)
        {

            ToolStripMenuItem toolStripItem = new ToolStripMenuItem(menuText);
            // The image is assigned only when the resource exists, so a missing resource leaves
            // the item without an image.
            if (!string.IsNullOrEmpty(imageString) && global::MimeRia.Infrastructure.Library.Properties.Resources.ResourceManager.GetObject(imageString) != null)
                toolStripItem.Image = global::MimeRia.Infrastructure.Library.Properties.Resources.ResourceManager.GetObject(imageString) as Image;

            toolStripItem.VisibleChanged += new EventHandler(toolItem_VisibleChanged);
            toolStripItem.EnabledChanged += new EventHandler(toolItem_EnabledChanged);
            toolStripItem.Name = menuName;
            toolStripItem.ShortcutKeys = shortCutKey;

            // The item is appended to the extension site named by parentName, which must already
            // be registered (as the shell's root site or by an earlier Register element).
            bribeLioWorkItem.UIExtensionSites[parentName].Add(toolStripItem);
            
            // Register must be exactly "True". A plain element is registered as a site under its
            // own name; a drop-down element registers its DropDownItems, so later elements whose
            // Site is this element's name are added inside its drop-down.
            if (uiElement != null && uiElement.Register=="True")
            {
                if(!uiElement.IsDropDown)
                    bribeLioWorkItem.UIExtensionSites.RegisterSite(menuName, toolStripItem);
                else
                    bribeLioWorkItem.UIExtensionSites.RegisterSite(menuName, toolStripItem.DropDownItems);
            }

            if (!string.IsNullOrEmpty(commandName))
                AddCommandHandler(toolStripItem, commandName, ControlEvents.CLICK,
                    bribeLioWorkItem);

            // Convert.ToBoolean accepts "true" or "false" in any case and throws FormatException
            // for other non-empty text.
            if (uiElement != null && !string.IsNullOrEmpty(uiElement.Enabled))
                toolStripItem.Enabled = Convert.ToBoolean(uiElement.Enabled);
            if (uiElement != null && !string.IsNullOrEmpty(uiElement.Visible))
                toolStripItem.Visible = Convert.ToBoolean(uiElement.Visible);

            // Both tables use Add, so a second element with the same name throws
            // ArgumentException.
            menuitems.Add(menuName, toolStripItem);
            uiCommandMap.Add(menuName, commandName);
            // User policy runs after the configured Enabled and Visible values, so it has the last
            // say over them.
            bribeLioWorkItem.AuthZService.ApplyUserPolicy(toolStripItem);
            uiElement = null;

            return toolStripItem;
        }
        #endregion


        /// <summary>
        /// Re-checks authorization whenever an item becomes enabled, so enabling by configuration
        /// or by the public enable methods cannot turn on an item the user is not authorized for.
        /// </summary>
        void toolItem_EnabledChanged(object sender, EventArgs e)
        {
            var toolStripItem = sender as ToolStripItem;
            if (toolStripItem != null)
            {
                if (toolStripItem.Enabled)
                {
                    if(!bribeLioWorkItem.AuthZService.IsOperationAuthorized(toolStripItem.Name))
                    {
                        // The handler is detached while forcing Enabled back to false, so that
                        // change does not raise this handler again.
                        toolStripItem.EnabledChanged -= new EventHandler(toolItem_EnabledChanged);
                        toolStripItem.Enabled = false;
                        toolStripItem.EnabledChanged += new EventHandler(toolItem_EnabledChanged);
                    }
                }
            }
        }

        void toolItem_VisibleChanged(object sender, EventArgs e)
        {
        }

        #region AddToolbarItem
        /// <summary>
        /// A button is created unless the current config element is a drop-down, in which case a
        /// drop-down button is created; if siteName names a drop-down button already in toolbars, a
        /// menu item is created and placed in that button's drop-down instead.
        /// </summary>
        public void AddToolbarItem(string name, string toolbarText, string imageString, string tooltipText,
            string siteName, string commandName, bool addSeperator)
        {
            ToolStripSeparator separator = null;
            ToolStripItem toolBarButton = null;
            if (uiElement == null || !uiElement.IsDropDown)
            {
                toolBarButton = new ToolStripButton(toolbarText);
            }
            else
            {
                toolBarButton = new ToolStripDropDownButton(toolbarText);
            }

            // For example, an element "Print" with IsDropDown builds a drop-down button stored
            // under "Print"; a later element whose Site is "Print" takes this branch.
            if (toolbars[siteName] is ToolStripDropDownButton)
            {
                toolBarButton = new ToolStripMenuItem(toolbarText);
                toolBarButton.Name = name;
                toolBarButton.VisibleChanged += new EventHandler(toolItem_VisibleChanged);
                toolBarButton.EnabledChanged += new EventHandler(toolItem_EnabledChanged);
                toolBarButton.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                toolBarButton.Image =
                    global::MimeRia.Infrastructure.Library.Properties.Resources.ResourceManager.GetObject(imageString) as Image;
                bribeLioWorkItem.UIExtensionSites[siteName].Add(toolBarButton);
                // Each toolbar item is registered as a site under its own name, so later elements
                // can target it by Site.
                bribeLioWorkItem.UIExtensionSites.RegisterSite(name, toolBarButton);
                (toolbars[siteName] as ToolStripDropDownButton).DropDown.Items.Add(toolBarButton);
                toolbars.Add(toolBarButton.Name, toolBarButton);
            }
            else
            {
                toolBarButton.Name = name;
                toolBarButton.ToolTipText = tooltipText;
                toolBarButton.VisibleChanged += new EventHandler(toolItem_VisibleChanged);
                toolBarButton.EnabledChanged += new EventHandler(toolItem_EnabledChanged);
                toolBarButton.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                toolBarButton.Image =
                    global::MimeRia.Infrastructure.Library.Properties.Resources.ResourceManager.GetObject(imageString) as Image;
                bribeLioWorkItem.UIExtensionSites[siteName].Add(toolBarButton);
                bribeLioWorkItem.UIExtensionSites.RegisterSite(name, toolBarButton);
                toolbars.Add(toolBarButton.Name, toolBarButton);
            }

           // The separator is stored under name + "Separator" so ShowSeparator can hide and show
           // it together with its item.
           if (addSeperator)
            {
                separator = AddToolStripSeparator(siteName);
                toolbars.Add(toolBarButton.Name + "Separator", separator);
            }

            if (uiElement != null && !string.IsNullOrEmpty(uiElement.Enabled))
                toolBarButton.Enabled = Convert.ToBoolean(uiElement.Enabled);

            // Configured Enabled is applied before the user policy, while configured Visible is
            // applied after it and so takes effect over any visibility the policy sets.
            bribeLioWorkItem.AuthZService.ApplyUserPolicy(toolBarButton);

            if (uiElement!=null && !string.IsNullOrEmpty(uiElement.Visible))
            {
                toolBarButton.Visible = Convert.ToBoolean(uiElement.Visible);
                if(separator != null)
                    separator.Visible = Convert.ToBoolean(uiElement.Visible);
            }

            // Unlike AddMenuItem, the command handler is attached even when commandName is empty.
            AddCommandHandler(toolBarButton, commandName, ControlEvents.CLICK,
                bribeLioWorkItem);
            uiCommandMap.Add(name, commandName);
            uiElement = null;

        }
        #endregion
        

        #region ActiveGroupText

        public string ActiveGroupText
        {
            // Refreshes from the workspace's active group when there is one; otherwise returns the
            // last stored text.
            get
            {
                if (explorerWorkSpace.ActiveGroup != null)
                    activeGroupText = explorerWorkSpace.ActiveGroup.Text;
                return activeGroupText;
            }
            set
            {
                // Setting the title switches visible toolbars and menus to the module mapped from
                // this title.
                activeGroupText = value;
                ShowToolBar(GetModuleName(activeGroupText));
                ShowMenu(GetModuleName(activeGroupText));
            }
        }

        #endregion


        /// <summary>
        /// Only toolbar elements already built are touched. An item is shown when it belongs to
        /// moduleName or its AlwaysShow is exactly "true", and hidden otherwise; its separator
        /// follows. For example, with module "Reports" active, a "Users" toolbar item without
        /// AlwaysShow is hidden.
        /// </summary>
        public void ShowToolBar(string moduleName)
        {
            foreach (UIElement elem in shellSettings.UIElements.UIElementCollection)
            {
                if (elem.UIElementType == "ToolBar")
                {

                    if (toolbars[elem.Name] != null)
                    {
                        if (elem.ModuleName != moduleName && elem.AlwaysShow != "true")
                        {
                            ((ToolStripItem)toolbars[elem.Name]).Visible = false;
                            ShowSeparator(elem.Name,false);
                        }
                        else
                        {
                            ((ToolStripItem)toolbars[elem.Name]).Visible = true;
                            ShowSeparator(elem.Name, true);
                        }

                    }
                }
            }


        }

        /// <summary>
        /// Same rule as ShowToolBar, except items of primary modules always stay visible and
        /// separators are toggled only when the element is configured with one.
        /// </summary>
        public void ShowMenu(string moduleName)
        {
            foreach (UIElement elem in shellSettings.UIElements.UIElementCollection)
            {
                if (elem.UIElementType == "Menu")
                {

                    if (menuitems[elem.Name] != null)
                    {
                        if (elem.ModuleName != moduleName && !primaryModules.Contains(elem.ModuleName) && elem.AlwaysShow != "true")
                        {
                            ((ToolStripItem)menuitems[elem.Name]).Visible = false;
                            if(elem.AddSeperator)
                                ShowSeparator(elem.Name, false);
                        }
                        else
                        {
                            ((ToolStripItem)menuitems[elem.Name]).Visible = true;
                            if (elem.AddSeperator)
                                ShowSeparator(elem.Name, true);
                            // The "Dummy" element is always hidden after the branch shows it; its
                            // separator is hidden only when the active module is "Inventory", and
                            // stays visible otherwise.
                            if (elem.Name == "Dummy")
                            {
                                ((ToolStripItem)menuitems[elem.Name]).Visible = false;
                                if(moduleName=="Inventory")
                                    ShowSeparator(elem.Name,false);
                            }

                        }
                    }
                }
            }

            
        }


        /// <summary>
        /// Only top-level items are checked. An item already disabled stays disabled; an enabled
        /// item stays enabled only if groupName appears in its configured VisibleGroups. With a
        /// single menu name, C# overload resolution picks this method rather than the params
        /// overload with the same name.
        /// </summary>
        public void EnableContextMenus(string cntxGroupName, string groupName)
        {

            if (contextmenus.ContainsKey(cntxGroupName))
            {
                ContextMenu cntxtMenu = contextmenus[cntxGroupName] as ContextMenu;
                foreach (MenuItem mnuItem in cntxtMenu.MenuItems)
                {
                    mnuItem.Enabled = mnuItem.Enabled ?
                        IsMenuInGroup(GetContextMenuConfig(mnuItem.Name).VisibleGroups, groupName):
                        false;
                }
            }
        }

        /// <summary>
        /// A null list means the item belongs to every group. Names are compared exactly after
        /// splitting on commas, with no trimming: "Open,Closed" matches "Closed", but "Open,
        /// Closed" does not.
        /// </summary>
        private bool IsMenuInGroup(string groups, string groupName)
        {
            if (groups == null)
                return true;

            foreach (string group in groups.Split(",".ToCharArray()))
            {
                if (groupName == group)
                    return true;
            }

            return false;
        }

        private MimeRia.Infrastructure.Interface.ContextMenu GetContextMenuConfig(string menuId)
        {
            // Configuration is reread on each lookup, and the first entry whose Name matches is
            // returned; null if none.
            ContextMenus configuration =
            configService.GetConfig<ContextMenus>() as ContextMenus;

            foreach (MimeRia.Infrastructure.Interface.ContextMenu ctxMenu
                in configuration)
            {
                if (ctxMenu.Name == menuId)
                    return ctxMenu;
            }
            return null;
        }

        private void ShowSeparator(string elementName, bool visible)
        {
            // Looks in both tables because toolbar separators live in toolbars and menu separators
            // in menuitems.
            if (toolbars[elementName + "Separator"] != null)
                (toolbars[elementName + "Separator"] as ToolStripSeparator).Visible = visible;
            if (menuitems[elementName + "Separator"] != null)
                (menuitems[elementName + "Separator"] as ToolStripSeparator).Visible = visible;
        }

        /// <summary>
        /// Maps an explorer group title to the group's Name, which UI elements use as ModuleName.
        /// An unknown title gives an empty string, so only items with AlwaysShow "true", an empty
        /// ModuleName or (for menus) a primary module stay visible.
        /// </summary>
        private string GetModuleName(string groupText)
        {
            foreach (Group grp in shellSettings.ExplorerBarGroups.GroupCollection)
            {
                if (grp.Title == groupText)
                {
                    return grp.Name;
                }
            }
            return string.Empty;
        }

        public void DisableMenusItems(params string[] menuItems)
        {
            EnableDisableMenuItems(false, menuItems);
        } 

        public void EnableMenusItems(params string[] menuItems)
        {
            EnableDisableMenuItems(true, menuItems);
        }

        #region EnableDisableContextMenu
        /// <summary>
        /// Only top-level items are examined; a listed item changes only when the user is
        /// authorized for its name, so unauthorized items are left as they are in both directions.
        /// </summary>
        private void EnableDisableContextMenu(ContextMenu cntxMenu, bool enable, params string[] menuItems)
        {
            ArrayList menus = new ArrayList(menuItems);
            foreach(MenuItem  item in cntxMenu.MenuItems)
            {
                if (menus.Contains(item.Name) && bribeLioWorkItem.AuthZService.IsOperationAuthorized(item.Name))
                {
                    item.Enabled =enable;
                }
            }
        }
        #endregion

        #region EnableDisableMenuItems
        /// <summary>
        /// Unknown names are ignored. No authorization check is made here, but enabling raises
        /// toolItem_EnabledChanged, which turns unauthorized items back off.
        /// </summary>
        private void EnableDisableMenuItems(bool enable, params string[] menuItems)
        {
            foreach (string itemName in menuItems)
            {
                if (menuitems.ContainsKey(itemName))
                {
                    (menuitems[itemName] as ToolStripItem).Enabled = enable;
                }
            }
        }
        #endregion
        /// <summary>
        /// Clears the three status checks, then checks menuitem + "Status"; for example "Closed"
        /// checks the "ClosedStatus" item.
        /// </summary>
        void IiLevelShellService.ShowStatus(string menuitem)
        {
            ResetStatus();
            string menu = menuitem + "Status";
            if (menuitems.ContainsKey(menu))
            {
                ((ToolStripMenuItem)menuitems[menu]).Checked = true;
            }
        }

        /// <summary>
        /// Casts directly, so the OpenStatus, ClosedStatus and RetiredStatus items must have been
        /// built before ShowStatus is called.
        /// </summary>
        private void ResetStatus()
        {
            ((ToolStripMenuItem)menuitems["OpenStatus"]).Checked = false;
            ((ToolStripMenuItem)menuitems["ClosedStatus"]).Checked = false;
            ((ToolStripMenuItem)menuitems["RetiredStatus"]).Checked = false;
        }
        #endregion

        #region Private Methods

        #region ShowToolBarForGroupText
        private void ShowToolBarForGroupText(string groupText)
        {
            string modName = GetModuleName(groupText);

            foreach (UIElement elem in shellSettings.UIElements.UIElementCollection)
            {
                if (elem.UIElementType == "ToolBar")
                {

                    if (toolbars[elem.Name] != null)
                    {
                        if (elem.ModuleName != modName)
                        {
                            (toolbars[elem.Name] as ToolStripButton).Visible = false;
                        }
                        else
                        {
                            (toolbars[elem.Name] as ToolStripButton).Visible = true;
                        }
                    }
                }
            }
        }
        #endregion

        #region BuildUIElements
        /// <summary>
        /// Builds, in configuration order, every element whose ModuleName equals moduleName: "Menu"
        /// elements become menu items, and every other type becomes a toolbar item.
        /// </summary>
        private void BuildUIElements(string moduleName, string elementType)
        {
            ToolStripSeparator separator = null;

            foreach (UIElement elem in shellSettings.UIElements.UIElementCollection)
            {
                // Set before each add call so AddMenuItem and AddToolbarItem can read the
                // element's extra settings; each of them clears it afterwards.
                uiElement = elem;
                if (moduleName == elem.ModuleName && elem.UIElementType == "Menu")
                {
                    AddMenuItem(elem.Site, elem.Name, elem.ImageName, elem.Text, elem.CommandName, Keys.None);
                    if (elem.AddSeperator)
                    {
                        // The separator follows the menu item in the same site and is hidden only
                        // when Visible is exactly "false"; elem is read directly because
                        // AddMenuItem has already cleared uiElement.
                        separator = AddToolStripSeparator(elem.Site);
                        if (elem.Visible == "false")
                            separator.Visible = false;
                        menuitems.Add(elem.Name + "Separator", separator);
                    }
                }
                else if (moduleName == elem.ModuleName)
                {
                    AddToolbarItem(elem.Name, elem.Text, elem.ImageName, elem.TooltipText, elem.Site,
                        elem.CommandName, elem.AddSeperator);
                }
            }
        }
        #endregion

        #region AddToolStripSeparator
        private ToolStripSeparator AddToolStripSeparator(string siteName)
        {
            ToolStripSeparator separator = new ToolStripSeparator();
            // The separator is appended at the end of the site, so it sits after the item added
            // just before it.
            bribeLioWorkItem.UIExtensionSites[siteName].Add(separator);
            return separator;
        }
        #endregion

        #region AddCommandHandler
        /// <summary>
        /// Registers the control as an invoker of the named command on the given work item, using
        /// the enum member's name as the event name.
        /// </summary>
        private void AddCommandHandler(object invoker, string commandName, ControlEvents eventName,
            WorkItem workItem)
        {
            workItem.Commands[commandName].AddInvoker(invoker, eventName.ToString());
        }
        #endregion

        #region AddGroupToExplorerBarWorkspace
        /// <summary>
        /// The displayed title comes from the group's configuration, while smartpartTitle is only
        /// the key used to find the smart part. With a workitemID, the smart part and command come
        /// from that child work item; if it is not found, the smart part is null and the command is
        /// bound on the root work item.
        /// </summary>
        private void AddGroupToExplorerBarWorkspace(string groupName, string smartpartTitle, Image image, 
            string commandName,string workitemID)
        {
            WorkItem workItem = null;
            Group grp = bribeLioUtility.GetGroupObject(groupName);
            SetExplorerBarWorkspace();

            UltraExplorerBarSmartPartInfo info = new UltraExplorerBarSmartPartInfo();
            info.Title = grp.Title;
            info.Image = image;
            // Each group shares the workspace, so the handlers are attached to it once.
            explorerWorkSpace.GroupClick -= new GroupClickEventHandler(explorerWorkSpace_GroupClick);
            explorerWorkSpace.GroupClick += new GroupClickEventHandler(explorerWorkSpace_GroupClick);
            explorerWorkSpace.GroupExpanded -= new GroupExpandedEventHandler(explorerWorkSpace_GroupExpanded);
            explorerWorkSpace.GroupExpanded += new GroupExpandedEventHandler(explorerWorkSpace_GroupExpanded);
            object smartPart = null;


            // An empty workitemID means the smart part is looked up directly in the root work
            // item.
            if (String.IsNullOrEmpty(workitemID))
                smartPart = bribeLioWorkItem.SmartParts.Get(smartpartTitle);
            else
            {
                workItem = bribeLioWorkItem.WorkItems.Get(workitemID);

                if(workItem != null)
                    smartPart = workItem.SmartParts.Get(smartpartTitle);   
            }

            if (!string.IsNullOrEmpty(commandName))
                AddCommandHandler(explorerWorkSpace, commandName, ControlEvents.CLICK,
                    workItem == null? bribeLioWorkItem:workItem);

            explorerWorkSpace.Show(smartPart, info);
        }
        #endregion

        private void explorerWorkSpace_GroupExpanded(object sender, GroupEventArgs e)
        {
            // Expanding a group switches toolbars and menus the same way a click does, without
            // touching TopMostDisplayed.
            ActiveGroupText = e.Group.Text;

        }
        #region GetExplorerGroup

        private UltraExplorerBarGroup GetExplorerGroup(string groupText)
        {
            foreach (UltraExplorerBarGroup explorerGroup in explorerWorkSpace.Groups)
            {
                if (explorerGroup.Text == groupText)
                {
                    return explorerGroup;
                }
            }
            return null;
        }
        #endregion
        #region AddMenuItemToContextMenu

        public bool AddMenuItemToContextMenu(ContextMenu cntxMenu, string parentMenuId,
           string menuId)
        {
            return true;
        }

        public bool AddMenuItemToContextMenu(ContextMenu cntxMenu, string parentMenuId,
                string menuId, string menuText, string commandName)
        {
            // The config entry comes from the last context menu configuration read by
            // BuildContextMenu. The parent is found by Name among the given menu's items, and the
            // new item keeps the config Name but takes the passed text and command. It is not
            // added to uiCommandMap, so command-name enabling does not reach it.
            MimeRia.Infrastructure.Interface.ContextMenu ctxMenu = bribeLioUtility.FindObject<MimeRia.Infrastructure.Interface.ContextMenu>
                ("Name", menuId, ctxMenus.ContextMenuCollection);

            MenuItem parentMenu = bribeLioUtility.FindObject<MenuItem>("Name", parentMenuId,
                cntxMenu.MenuItems);

            parentMenu.MenuItems.Add(CreateContextMenuItem(ctxMenu.Name, menuText, commandName));
            return true;
        }
        #endregion


        public bool RemoveContextMenuItem(ContextMenu cntxMenu, params string[] menuIds)
        {
            foreach (string menuId in menuIds)
            {
                // Searches nested items too, and removes every item with that name from its own
                // parent; unknown ids do nothing, and uiCommandMap entries stay.
                MenuItem[] menuItems = cntxMenu.MenuItems.Find(menuId, true);
                foreach (MenuItem mnuItem in menuItems)
                {
                    mnuItem.Parent.MenuItems.Remove(mnuItem);
                }
            }
            return true;
        }
    
        public void EnableContextMenus(ContextMenu cntxMenu, params string[] menuItems)
        {
           EnableDisableContextMenu(cntxMenu, true, menuItems);
        }

        public void DisableContextMenus(ContextMenu cntxMenu, params string[] menuItems)
        {
            EnableDisableContextMenu(cntxMenu, false, menuItems);
        }

        #region AddGroupToExplorerBarWorkspace
        public void AddGroupToExplorerBarWorkspace(string groupName, string smartpartTitle, 
            string commandName,string workitemID)
        {
            Image image = null;
            Group grp = bribeLioUtility.GetGroupObject(groupName);
            // A file path in ImagePath takes precedence over a resource ImageName; with neither,
            // the group has no image.
            if (!String.IsNullOrEmpty(grp.ImagePath))
                image = Image.FromFile(grp.ImagePath);
            else if (!String.IsNullOrEmpty(grp.ImageName))
                image = global::MimeRia.Infrastructure.Library.Properties.Resources.ResourceManager.GetObject(grp.ImageName) as Image;
            AddGroupToExplorerBarWorkspace(groupName, smartpartTitle, image, commandName, workitemID);
        }
        #endregion


        public void DisableUIElementsForCommandNames(string[] commandNames)
        {
            EnableDisableUIElementsForCommandName(false, commandNames);
        }

        /// <summary>
        /// For each command, scans every mapped entry that invokes it. A key "Cut|Orders" splits
        /// into item "Cut" and context group "Orders"; a plain key "Save" leaves the group empty.
        /// Menu items are matched first, then toolbar items, then the group's context menu, so at
        /// most one target is changed per entry.
        /// </summary>
        private void EnableDisableUIElementsForCommandName(bool enable, string[] commandNames)
        {
            foreach (string commandName in commandNames)
            {
                foreach (DictionaryEntry uiCommand in uiCommandMap)
                {
                    string[] menuKeys;
                    string mainMenuKey;
                    string contextMenuKey;
                    if (uiCommand.Value != null && uiCommand.Value.ToString() == commandName)
                    {
                        menuKeys = uiCommand.Key.ToString().Split("|".ToCharArray());
                        mainMenuKey = String.Empty;
                        contextMenuKey = String.Empty;

                        if (menuKeys.Length > 1)
                        {
                            mainMenuKey = menuKeys[0];
                            contextMenuKey = menuKeys[1];
                        }
                        else
                        {
                            mainMenuKey = uiCommand.Key.ToString();
                        }

                        if (menuitems.ContainsKey(mainMenuKey))
                        {
                            EnableDisableMenuItems(enable, mainMenuKey);
                        }
                        else if (toolbars.ContainsKey(mainMenuKey))
                        {
                            EnableDisableToolbar(enable, uiCommand.Key.ToString());
                        }
                        else if (contextmenus.ContainsKey(contextMenuKey))
                        {

                            EnableDisableContextMenu(contextmenus[contextMenuKey] as ContextMenu, enable, mainMenuKey);
                        }
                    }
                }
            }
        }

        public void EnableUIElementsForCommandNames(params string[] commandNames)
        {
            EnableDisableUIElementsForCommandName(true, commandNames);
        }

        public void DisableToolbarItems(params string[] toolbarItems)
        {
            EnableDisableToolbar(false, toolbarItems);
        }

        /// <summary>
        /// Acts only on a context menu that has already been built for the group; unknown groups
        /// are ignored.
        /// </summary>
        public void EnableContextMenus(string groupName,params string[] menuItems)
        {
            if (contextmenus.ContainsKey(groupName))
            {
                EnableDisableContextMenu(contextmenus[groupName] as ContextMenu,true,menuItems);
            }
        }


        public void DisableContextMenus(string groupName, params string[] menuItems)
        {

            if (contextmenus.ContainsKey(groupName))
            {
                EnableDisableContextMenu(contextmenus[groupName] as ContextMenu, false, menuItems);
            }
        }

        #region EnableDisableToolbar
        /// <summary>
        /// Unknown names are skipped, and separator keys are accepted too. Both branches set the
        /// same Enabled property, so enabling still triggers the authorization re-check in
        /// toolItem_EnabledChanged.
        /// </summary>
        private void EnableDisableToolbar(bool enable, params string[] toolbarItems)
        {
            foreach (string itemName in toolbarItems)
            {
                if (toolbars.ContainsKey(itemName))
                {
                    if (toolbars[itemName] is ToolStripMenuItem)
                    {
                        (toolbars[itemName] as ToolStripMenuItem).Enabled = enable;
                    }
                    else
                    {
                        (toolbars[itemName] as ToolStripItem).Enabled = enable;
                    }
                }

            }
        } 

        public void EnableToolbarItems(params string[] toolbarItems)
        {
            EnableDisableToolbar(true, toolbarItems);
        }


        #endregion Private Methods

        #endregion
    }



}
