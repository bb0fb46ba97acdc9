using System.Windows.Forms;
using Microsoft.Practices.CompositeUI.Commands;

namespace MimeRia.Infrastructure.Library.CABExtensions {
	/// <summary>
	/// Summary description for MenuItemCommandAdapter.
	/// </summary>
	public class MenuItemCommandAdapter : EventCommandAdapter<MenuItem> {
		public MenuItemCommandAdapter() : base() {}
		public MenuItemCommandAdapter(MenuItem item, string eventName) : base(item, eventName) {}

		protected override void OnCommandChanged(Microsoft.Practices.CompositeUI.Commands.Command command)
		{
			// The base handler runs first, so these settings override whatever it applied to the
			// invokers.
			base.OnCommandChanged(command);

			// apply some standard formatting due to the Command's state
			foreach (var item in this.Invokers)
			{
				// Enabled only when the command is Enabled; Disabled leaves the item visible but
				// greyed out.
				item.Key.Enabled = (command.Status == CommandStatus.Enabled);
				// Only Unavailable hides the item, so a Disabled command still shows.
				item.Key.Visible = (command.Status != CommandStatus.Unavailable);
			}
		}

		
	}
}
