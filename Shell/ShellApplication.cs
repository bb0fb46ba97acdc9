using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.Commands;
using Microsoft.Practices.CompositeUI.Services;
using MimeRia.Infrastructure.Library.Services;
using UIElementOrder.Infrastructure.Interface.Constants;

namespace UIElementOrder.Shell
{
    /// <summary>
    /// Composes the program: the root work item, the shell form and its sites, and the modules of the catalog.
    /// </summary>
    public class ShellApplication
    {
        public WorkItem RootWorkItem { get; private set; }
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
            ShellApplication app = new ShellApplication();
            app.RootWorkItem = new WorkItem();
            app.Form = new ShellForm();
            WorkItem root = app.RootWorkItem;
            root.Services.AddNew<CommandAdapterMapService, ICommandAdapterMapService>();
            root.UIExtensionSites.RegisterSite(UIExtensionSiteNames.MainMenu, app.Form.MainMenu);
            root.Workspaces.Add(app.Form.MainWorkspace, "MainWorkspace");
            root.Items.AddNew<ShellController>();
            foreach (ToolStripItem request in app.Form.ToolBar.Items)
            {
                root.Commands[request.Name].AddInvoker(request, "Click");
            }

            ProfileCatalogModuleInfoStore store = new ProfileCatalogModuleInfoStore();
            store.CatalogFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ProfileCatalog.xml");
            root.Services.AddNew<ModuleLoaderService>().Load(root, new SolutionProfileParser().Parse(store.GetModuleListXml()));
            return app;
        }
    }
}
