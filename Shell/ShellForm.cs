/*
 * Builds the main window from four docked parts: a deck workspace, a left explorer bar workspace,
 * a tool strip and a menu strip. Each part is exposed through a property that only this class
 * sets, so other code can place items in it.
 */
using System.Windows.Forms;
using Infragistics.Practices.CompositeUI.WinForms;
using Microsoft.Practices.CompositeUI.WinForms;

namespace UIElementOrder.Shell
{
    /// <summary>
    /// The main window: the main menu, the tool bar, the explorer bar on the left and the main workspace.
    /// </summary>
    public class ShellForm : Form
    {
        public ShellForm()
        {
            Text = "UI Element Order";
            Width = 800;
            Height = 600;
            MainWorkspace = new DeckWorkspace { Dock = DockStyle.Fill };
            LeftWorkspace = new UltraExplorerBarWorkspace { Dock = DockStyle.Left, Width = 200 };
            ToolBar = new ToolStrip();
            MainMenu = new MenuStrip();
            // Docking takes controls in reverse order of adding, so the menu goes on top, then the
            // tool bar, then the left workspace, and the main workspace fills the rest.
            Controls.Add(MainWorkspace);
            Controls.Add(LeftWorkspace);
            Controls.Add(ToolBar);
            Controls.Add(MainMenu);
            // Makes the menu the form's main menu strip, which the form uses for its keyboard
            // access.
            MainMenuStrip = MainMenu;
        }

        public MenuStrip MainMenu { get; private set; }
        public ToolStrip ToolBar { get; private set; }
        public UltraExplorerBarWorkspace LeftWorkspace { get; private set; }
        public DeckWorkspace MainWorkspace { get; private set; }
    }
}
