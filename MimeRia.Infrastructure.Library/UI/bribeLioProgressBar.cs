namespace MimeRia.Infrastructure.Library.UI
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using MimeRia.Infrastructure.Interface.Constants;
    using MimeRia.Infrastructure.Interface.Services;

    /// <summary>
    /// Progress window of a background job: title, status, bar and a Stop button.
    /// </summary>
    public class bribeLioProgressBar : Form
    {
        private Label lblStatus = new Label();
        private ProgressBar progressBar = new ProgressBar();
        private Button btnStop = new Button();

        public bribeLioProgressBar()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Raised with Stopped when Stop is pressed and with Closed when the window closes.
        /// </summary>
        public event EventHandler<StatusChangedEventArgs> StatusChanged;

        public ProgressBar ProgressBar
        {
            get { return progressBar; }
        }

        public Guid GUID { get; set; }

        /// <summary>
        /// The value UpdateProgressBar puts on the bar.
        /// </summary>
        public int PercentageCompleted { get; set; }

        private void InitializeComponent()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(360, 100);
            lblStatus.SetBounds(12, 10, 336, 20);
            progressBar.SetBounds(12, 36, 336, 20);
            btnStop.SetBounds(273, 66, 75, 25);
            btnStop.Text = "Stop";
            btnStop.Click += delegate
            {
                OnStatusChanged(ProgressBarStatus.Stopped);
                Close();
            };
            Controls.AddRange(new Control[] { lblStatus, progressBar, btnStop });
        }

        /// <summary>
        /// Puts PercentageCompleted on the bar; safe to call from the worker thread.
        /// </summary>
        public void UpdateProgressBar()
        {
            OnUIThread(delegate { progressBar.Value = PercentageCompleted; });
        }

        /// <summary>
        /// Shows title as the caption (an empty title keeps the caption) and status above the bar;
        /// safe to call from the worker thread.
        /// </summary>
        public void UpdateStatus(string title, string status)
        {
            OnUIThread(delegate
            {
                if (!string.IsNullOrEmpty(title))
                {
                    Text = title;
                }
                lblStatus.Text = status;
            });
        }

        private void OnUIThread(MethodInvoker action)
        {
            if (InvokeRequired && IsHandleCreated)
            {
                Invoke(action);
            }
            else
            {
                action();
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            OnStatusChanged(ProgressBarStatus.Closed);
        }

        private void OnStatusChanged(ProgressBarStatus status)
        {
            if (StatusChanged != null)
            {
                StatusChanged(this, new StatusChangedEventArgs(status));
            }
        }
    }
}
