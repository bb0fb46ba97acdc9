namespace MimeRia.Infrastructure.Library.UI
{
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Message dialog: icon, text and a row of buttons that each close it with their DialogResult.
    /// </summary>
    public class bribeLioMessageBoxBase : Form
    {
        private PictureBox picIcon = new PictureBox();
        private Label lblMessage = new Label();
        /// <summary>
        /// The button row, laid out right to left.
        /// </summary>
        protected FlowLayoutPanel pnlButtons = new FlowLayoutPanel();

        public bribeLioMessageBoxBase()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Yes and No buttons in place of OK.
        /// </summary>
        public bool IsYesNo { get; set; }

        public string MessageText
        {
            get { return lblMessage.Text; }
            set { lblMessage.Text = value; }
        }

        public Image MessageIcon
        {
            get { return picIcon.Image; }
            set { picIcon.Image = value; }
        }

        private void InitializeComponent()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(420, 120);
            picIcon.Dock = DockStyle.Left;
            picIcon.Width = 56;
            picIcon.SizeMode = PictureBoxSizeMode.CenterImage;
            lblMessage.Dock = DockStyle.Fill;
            lblMessage.TextAlign = ContentAlignment.MiddleLeft;
            pnlButtons.Dock = DockStyle.Bottom;
            pnlButtons.Height = 40;
            pnlButtons.FlowDirection = FlowDirection.RightToLeft;
            Controls.Add(lblMessage);
            Controls.Add(picIcon);
            Controls.Add(pnlButtons);
        }

        /// <summary>
        /// Adds the buttons (IsYesNo is set after construction) and fits the height to the text.
        /// </summary>
        protected override void OnLoad(System.EventArgs e)
        {
            AddButtons();
            int textHeight = TextRenderer.MeasureText(MessageText, lblMessage.Font, new Size(lblMessage.Width, 0), TextFormatFlags.WordBreak).Height;
            ClientSize = new Size(ClientSize.Width, System.Math.Max(80, textHeight + 30) + pnlButtons.Height);
            base.OnLoad(e);
        }

        /// <summary>
        /// OK, or Yes and No when IsYesNo is set.
        /// </summary>
        protected virtual void AddButtons()
        {
            if (IsYesNo)
            {
                AddButton("&Yes", DialogResult.Yes);
                AddButton("&No", DialogResult.No);
            }
            else
            {
                AddButton("OK", DialogResult.OK);
            }
        }

        /// <summary>
        /// Adds a button that closes the dialog with result; the first one is the accept button.
        /// </summary>
        protected Button AddButton(string text, DialogResult result)
        {
            Button button = new Button();
            button.Text = text;
            button.DialogResult = result;
            // The row runs right to left, so adding at index 0 keeps the buttons in call order.
            pnlButtons.Controls.Add(button);
            pnlButtons.Controls.SetChildIndex(button, 0);
            if (AcceptButton == null)
            {
                AcceptButton = button;
            }
            return button;
        }
    }

    /// <summary>
    /// OK (or Yes/No) message dialog.
    /// </summary>
    public class bribeLioMessageBox : bribeLioMessageBoxBase
    {
    }

    /// <summary>
    /// Alert dialog with Retry and Cancel.
    /// </summary>
    public class bribeLioAlertBox : bribeLioMessageBoxBase
    {
        protected override void AddButtons()
        {
            AddButton("&Retry", DialogResult.Retry);
            AddButton("Cancel", DialogResult.Cancel);
        }
    }

    /// <summary>
    /// OK (or Yes/No) followed by Cancel.
    /// </summary>
    public class bribeLioYesNoCancelBox : bribeLioMessageBoxBase
    {
        protected override void AddButtons()
        {
            base.AddButtons();
            CancelButton = AddButton("Cancel", DialogResult.Cancel);
        }
    }

    /// <summary>
    /// Yes and No as radio buttons; OK closes with the checked one's result, Cancel with Cancel.
    /// </summary>
    public class bribeLioRadioButtonMessageBox : bribeLioMessageBoxBase
    {
        private RadioButton rdoYes = new RadioButton();

        protected override void AddButtons()
        {
            RadioButton rdoNo = new RadioButton();
            rdoYes.Text = "Yes";
            rdoYes.Checked = true;
            rdoNo.Text = "No";
            rdoYes.AutoSize = rdoNo.AutoSize = true;
            // Added before the buttons and in reverse, so the row reads Yes, No, OK, Cancel.
            pnlButtons.Controls.Add(rdoNo);
            pnlButtons.Controls.Add(rdoYes);
            AddButton("OK", DialogResult.None).Click += delegate { DialogResult = rdoYes.Checked ? DialogResult.Yes : DialogResult.No; };
            CancelButton = AddButton("Cancel", DialogResult.Cancel);
        }
    }
}
