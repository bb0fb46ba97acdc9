namespace MimeRia.Infrastructure.Library.Module
{
    using System;
    using System.Drawing;
    using System.Threading;
    using System.Windows.Forms;

    /// <summary>
    /// Start-up screen that shows the step being loaded. It runs its own modal loop on a second
    /// thread, so UpdateStatus comes from other threads.
    /// </summary>
    public class LoadingScreen : Form
    {
        private Label lblStatus = new Label();
        private Thread thread = Thread.CurrentThread;
        private static volatile LoadingScreen lastShown;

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

        /// <summary>
        /// Keeps the screen for WaitForShown, so no other thread reads the open forms while this
        /// thread changes them.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            lastShown = this;
        }

        /// <summary>
        /// Waits up to the timeout for a loading screen to be on screen and returns it, or null.
        /// </summary>
        public static LoadingScreen WaitForShown(int millisecondsTimeout)
        {
            DateTime end = DateTime.Now.AddMilliseconds(millisecondsTimeout);
            while ((lastShown == null || lastShown.IsDisposed) && DateTime.Now < end)
            {
                Thread.Sleep(10);
            }
            LoadingScreen screen = lastShown;
            return screen == null || screen.IsDisposed ? null : screen;
        }

        /// <summary>
        /// The screen's thread is ended with Thread.Abort, which leaves the window open: waits for
        /// the thread to end, then destroys the window (under Mono, Dispose from another thread
        /// leaves it on the screen) and disposes the form.
        /// </summary>
        public void CloseWhenEnded()
        {
            thread.Join();
            DestroyHandle();
            Dispose();
        }
    }
}
