namespace MimeRia.Infrastructure.Library.Module
{
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Start-up screen that shows the step being loaded. It runs its own modal loop on a second
    /// thread, so UpdateStatus comes from other threads.
    /// </summary>
    public class LoadingScreen : Form
    {
        private Label lblStatus = new Label();

        public LoadingScreen()
        {
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterScreen;
            ControlBox = false;
            ShowInTaskbar = false;
            Text = "Loading...";
            ClientSize = new Size(360, 60);
            lblStatus.Dock = DockStyle.Fill;
            lblStatus.TextAlign = ContentAlignment.MiddleCenter;
            Controls.Add(lblStatus);
        }

        /// <summary>
        /// Shows status as the current step.
        /// </summary>
        public void UpdateStatus(string status)
        {
            if (InvokeRequired && IsHandleCreated)
            {
                Invoke(new MethodInvoker(delegate { lblStatus.Text = status; }));
            }
            else
            {
                lblStatus.Text = status;
            }
        }
    }
}
