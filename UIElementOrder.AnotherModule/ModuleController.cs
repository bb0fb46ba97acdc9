/*
 * Adds and removes a top-level "B" main-menu entry in response to broker events, rather than at
 * start-up. Run calls AddServices and AddViews, whose bodies are empty. Two handlers run on the UI
 * thread and act only when the event data is "B": the add event makes ExtendMenu build the menu,
 * and the remove event makes UnExtendMenu take it down. The TopTi field carries the created item
 * from one call to the other.
 */
using System;
using System.Windows.Forms;

using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.UIElements;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.CompositeUI.EventBroker;

using UIElementOrder.Infrastructure.Interface;
using UIElementOrder.AnotherModule;
using UIElementOrder.AnotherModule.Constants;


namespace UIElementOrder.AnotherModule
{
    public class ModuleController : WorkItemController
    {
        /// <summary>
        /// Holds the exact instance given to the extension site, so UnExtendMenu can remove that
        /// same object; it stays null until ExtendMenu first runs.
        /// </summary>
        ToolStripMenuItem TopTi;

        public override void Run()
        {
            // Add object to the system.
            AddServices();
            // Both called methods have empty bodies, so Run adds nothing and the menu appears only
            // through OnAddUserInterfaceExtensions.
            AddViews();
        }

        private void AddServices()
        {
        }

        private void AddViews()
        {
        }

        private void ExtendMenu()
        {
            UIExtensionSite ext = WorkItem.UIExtensionSites[Infrastructure.Interface.Constants.UIExtensionSiteNames.MainMenu];

            TopTi = new ToolStripMenuItem("B");
            ToolStripMenuItem ti1 = new ToolStripMenuItem("B1");
            ToolStripMenuItem ti2 = new ToolStripMenuItem("B2");

            // The children are attached before the top item goes to the site.
            TopTi.DropDownItems.Add(ti1);
            TopTi.DropDownItems.Add(ti2);

            ext.Add<ToolStripMenuItem>(TopTi);
        }

        private void UnExtendMenu()
        {
            UIExtensionSite ext = WorkItem.UIExtensionSites[Infrastructure.Interface.Constants.UIExtensionSiteNames.MainMenu];

            // Covers a remove event that arrives before any add event, when there is no item to
            // remove.
            if (TopTi != null)
            {
                ext.Remove(TopTi);
            }
        }

        #region Event Handlers

        /// <summary>
        /// Handle a top level menu option
        /// </summary>
        [EventSubscription(UIElementOrder.Infrastructure.Interface.Constants.EventTopicNames.AddUserInterfaceExtensions, ThreadOption = ThreadOption.UserInterface)]
        public void OnAddUserInterfaceExtensions(object sender, EventArgs<string> eventArgs)
        {
            // Any other payload is ignored.
            if (eventArgs.Data == "B")
            {
                ExtendMenu();
            }
        }

        /// <summary>
        /// Handle a top level menu option
        /// </summary>
        [EventSubscription(UIElementOrder.Infrastructure.Interface.Constants.EventTopicNames.RemoveUserInterfaceExtensions, ThreadOption = ThreadOption.UserInterface)]
        public void OnRemoveUserInterfaceExtensions(object sender, EventArgs<string> eventArgs)
        {
            if (eventArgs.Data == "B") 
            {
                UnExtendMenu();
            }
        }
        #endregion
    }
}
