/*
 * Dialog that shows the entries ConfigValidator.InvalidConfigList holds when the form loads, one
 * per line in a scrollable list, with an OK button that closes it with DialogResult.OK.
 */
namespace MimeRia.Infrastructure.Library.UI
{
    using System.Drawing;
    using System.Windows.Forms;
    using MimeRia.Infrastructure.Library.Helper;

    /// <summary>
    /// Lists the lines of ConfigValidator.InvalidConfigList: settings replaced by their defaults and
    /// pending changes.
    /// </summary>
    public class frmValidateResults : Form
    {
        private ListBox lstResults = new ListBox();

        public frmValidateResults()
        {
            Button btnOK = new Button();
            Text = "Configuration Validation Results";
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = false;
            ClientSize = new Size(640, 300);
            lstResults.Dock = DockStyle.Fill;
            lstResults.HorizontalScrollbar = true;
            btnOK.Text = "OK";
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Dock = DockStyle.Bottom;
            AcceptButton = btnOK;
            // Docking lays out later-added controls first, so the OK button takes the bottom edge
            // and the list, added before it, fills what remains.
            Controls.Add(lstResults);
            Controls.Add(btnOK);
        }

        protected override void OnLoad(System.EventArgs e)
        {
            // Read at load, not in the constructor.
            lstResults.Items.AddRange(ConfigValidator.InvalidConfigList.ToArray());
            base.OnLoad(e);
        }
    }
}
