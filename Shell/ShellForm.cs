using System.Windows.Forms;
using Microsoft.Practices.CompositeUI.WinForms;

namespace UIElementOrder.Shell
{
    /// <summary>
    /// The main window: the main menu, the tool bar with the shell's requests and the main workspace.
    /// </summary>
    public class ShellForm : Form
    {
        public ShellForm()
        {
            Text = "UI Element Order";
            Width = 800;
            Height = 600;
            MainWorkspace = new DeckWorkspace { Dock = DockStyle.Fill };
            ToolBar = new ToolStrip();
            MainMenu = new MenuStrip();
            foreach (string request in new[] { "Add A", "Remove A", "Add B", "Remove B" })
            {
                ToolBar.Items.Add(new ToolStripButton(request) { Name = request.Replace(" ", "") });
            }
            Controls.Add(MainWorkspace);
            Controls.Add(ToolBar);
            Controls.Add(MainMenu);
            MainMenuStrip = MainMenu;
        }

        public MenuStrip MainMenu { get; private set; }
        public ToolStrip ToolBar { get; private set; }
        public DeckWorkspace MainWorkspace { get; private set; }
    }
}
