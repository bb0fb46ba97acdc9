/*
 * Turns four shell commands into global event publications. Each handler raises the add or remove
 * topic with the letter A or B as its argument, so modules subscribed to those topics react
 * without the shell referring to them.
 */
using System;
using Microsoft.Practices.CompositeUI.Commands;
using Microsoft.Practices.CompositeUI.EventBroker;
using UIElementOrder.Infrastructure.Interface;
using UIElementOrder.Infrastructure.Interface.Constants;

namespace UIElementOrder.Shell
{
    /// <summary>
    /// Handles the shell's four requests by publishing the topics that the modules subscribe to.
    /// </summary>
    public class ShellController
    {
        /// <summary>
        /// Global scope delivers the topic to subscribers in any work item, not just this
        /// controller's own.
        /// </summary>
        [EventPublication(EventTopicNames.AddUserInterfaceExtensions, PublicationScope.Global)]
        public event EventHandler<EventArgs<string>> AddUserInterfaceExtensions;

        [EventPublication(EventTopicNames.RemoveUserInterfaceExtensions, PublicationScope.Global)]
        public event EventHandler<EventArgs<string>> RemoveUserInterfaceExtensions;

        [CommandHandler("AddA")]
        public void OnAddA(object sender, EventArgs e)
        {
            // The four handlers differ only in topic and letter, so a new letter needs its own add
            // and remove pair with matching command names.
            AddUserInterfaceExtensions(this, new EventArgs<string>("A"));
        }

        [CommandHandler("RemoveA")]
        public void OnRemoveA(object sender, EventArgs e)
        {
            RemoveUserInterfaceExtensions(this, new EventArgs<string>("A"));
        }

        [CommandHandler("AddB")]
        public void OnAddB(object sender, EventArgs e)
        {
            AddUserInterfaceExtensions(this, new EventArgs<string>("B"));
        }

        [CommandHandler("RemoveB")]
        public void OnRemoveB(object sender, EventArgs e)
        {
            RemoveUserInterfaceExtensions(this, new EventArgs<string>("B"));
        }
    }
}
