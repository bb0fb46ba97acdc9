/*
 * Starts the program: signs in the current user, builds a root work item with its services, and
 * creates the shell form with its named menu, toolbar and workspace sites. It then loads the
 * catalog's modules that the authorization service allows, while a loading screen runs. Services
 * are registered in two groups, Infrastructure before the loading screen and Shell after it. The
 * menus are built only after the sites and controller exist. Main runs the form of the composed
 * application as the main window.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.Commands;
using Microsoft.Practices.CompositeUI.Configuration;
using Microsoft.Practices.CompositeUI.Services;
using MimeRia.Infrastructure.Interface;
using MimeRia.Infrastructure.Interface.Services;
using MimeRia.Infrastructure.Library.CABExtensions;
using MimeRia.Infrastructure.Library.Helper;
using MimeRia.Infrastructure.Library.Module;
using MimeRia.Infrastructure.Library.Services;
using SignInStandIn;
using UIElementOrder.Infrastructure.Interface.Constants;

namespace UIElementOrder.Shell
{
    /// <summary>
    /// Composes the program: the root work item, the shell form and its sites, and the modules of the catalog.
    /// </summary>
    public class ShellApplication
    {
        public bribeLioWorkItem RootWorkItem { get; private set; }
        public ShellForm Form { get; private set; }

        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(Compose().Form);
        }

        /// <summary>Creates and joins everything without running the message loop.</summary>
        public static ShellApplication Compose()
        {
            SignIn.SignInCurrentUser();
            // The configuration and the catalog are read by relative names from the program's folder.
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            ShellApplication app = new ShellApplication();
            bribeLioWorkItem root = app.RootWorkItem = new bribeLioWorkItem();
            root.Services.AddNew<bribeLioConfigService, IiLevelConfigService>();
            bribeLioUtility.SetLevelWorkItem(root);
            IiLevelRegisterService registerService = root.Services.AddNew<bribeLioRegisterService, IiLevelRegisterService>();
            registerService.RegisterAllServices("Infrastructure");
            // The main window is made before the loading screen's thread runs, so the two threads
            // don't build forms at the same time.
            app.Form = new ShellForm();
            IiLevelProgressBarService progressBarService = root.Services.Get<IiLevelProgressBarService>();
            root.LoadingScreenId = progressBarService.LaunchLoadingScreen();
            // Can yield null, which is checked before it is closed at the end.
            LoadingScreen loadingScreen = LoadingScreen.WaitForShown(5000);
            registerService.RegisterAllServices("Shell");
            // Command.AddInvoker reads this map each time an invoker is bound, so a menu item
            // bound before this line would fall back to EventCommandAdapter.
            root.Services.AddNew<CommandAdapterMapService, ICommandAdapterMapService>().Register(typeof(MenuItem), typeof(MenuItemCommandAdapter));
            root.UIExtensionSites.RegisterSite(UIExtensionSiteNames.MainMenu, app.Form.MainMenu);
            root.UIExtensionSites.RegisterSite("MainToolBar", app.Form.ToolBar);
            root.Workspaces.Add(app.Form.MainWorkspace, "MainWorkspace");
            root.Workspaces.Add(app.Form.LeftWorkspace, "LeftWorkspace");
            root.Items.AddNew<ShellController>();
            IiLevelShellService shellService = root.Services.Get<IiLevelShellService>();
            shellService.BuildAllMenus("Shell");
            shellService.BuildAllExplorerBarGroups();

            root.UpdateStatusOnLoadingScreen("Modules");
            string catalog = new ProfileCatalogModuleInfoStore().GetModuleListXml();
            // Each entry's assembly is loaded here only to ask the authorization service. Its
            // relative path resolves against the current directory, set to the program's folder
            // above, which is the same folder ModuleLoaderService combines it with.
            IModuleInfo[] modules = Array.FindAll(new SolutionProfileParser().Parse(catalog), delegate(IModuleInfo m) { return root.AuthZService.IsModuleAuthorised(Assembly.LoadFrom(m.AssemblyFile)); });
            // Modules load in catalog order, and an assembly seen twice is skipped. Each
            // ModuleInit subclass in an assembly is built in the root and has Load called on it.
            root.Services.AddNew<ModuleLoaderService>().Load(root, modules);
            progressBarService.CloseLoadingScreen(root.LoadingScreenId);
            if (loadingScreen != null)
                loadingScreen.CloseWhenEnded();
            return app;
        }
    }
}
