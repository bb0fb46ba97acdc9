using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MimeRia.Infrastructure.Interface.Services;
using MimeRia.Infrastructure.Library.UI;
using System.ComponentModel;
using MimeRia.Infrastructure.Library.Module;
using System.Threading;
using System.Collections;
using MimeRia.Infrastructure.Interface.Constants;
namespace MimeRia.Infrastructure.Library.Services
{
    /// <summary>
    /// Ties a GUID to a BackgroundWorker or loading thread in bgThreads. The worker is the key to
    /// its progress bar in progressbars, and the GUID is the key to its loading form in
    /// loadingForms.
    /// </summary>
    public class bribeLioProgressBarService : IiLevelProgressBarService
    {
        #region IiLevelProgressBarService Members
        /// <summary>
        /// Progress bars and loading screens share this table, so a GUID maps to either a
        /// BackgroundWorker or a Thread.
        /// </summary>
        Hashtable bgThreads = new Hashtable();
        Hashtable progressbars = new Hashtable();
        // Written by the loading threads and by the caller's thread.
        Hashtable loadingForms = Hashtable.Synchronized(new Hashtable());

        public Guid GetProgressBar(DoWorkEventHandler handler)
        {
            return GetProgressBar(0, handler);
        }

        public void StartProgressBar(Guid guid)
        {
            // An unknown GUID finds no worker, so it shows nothing and starts nothing.
            if (bgThreads[guid] != null && progressbars[bgThreads[guid]] != null)
                ((bribeLioProgressBar)progressbars[bgThreads[guid]]).Show();

            if (bgThreads[guid] != null)
                ((BackgroundWorker)bgThreads[guid]).RunWorkerAsync(0);
        }

        public Guid GetProgressBar(int initialValue, DoWorkEventHandler handler)
        {
            Guid guid = Guid.NewGuid();
            BackgroundWorker bgWorkerThread = GetBGThread(handler);
            bribeLioProgressBar progressBar = new bribeLioProgressBar();
            progressBar.ProgressBar.Value = initialValue;
            // The worker must be stored under the GUID before it is used as the progress-bar key.
            // Add throws on a duplicate key.
            bgThreads.Add(guid, bgWorkerThread);
            progressBar.GUID = guid;

            // Status changes are forwarded with the GUID as sender, so subscribers can tell bars
            // apart.
            progressBar.StatusChanged += new EventHandler<Interface.Services.StatusChangedEventArgs>(progressBar_StatusChanged);

            progressbars.Add(bgWorkerThread, progressBar);
            return guid;
        }
        
        void progressBar_StatusChanged(object sender, Interface.Services.StatusChangedEventArgs e)
        {
            if (StatusChanged != null)
                StatusChanged(((bribeLioProgressBar)sender).GUID,e);

            // A bar that reports Stopped or Closed is removed from the tables. Later calls with
            // its GUID do nothing, except GetPercentageCompleted.
            if (e.Status == ProgressBarStatus.Stopped || e.Status==ProgressBarStatus.Closed)
            {
                ClearResource(((bribeLioProgressBar)sender).GUID);
            }
        }

        private void ClearResource(Guid guid)
        {
            // The progress bar must be removed before the GUID entry, because the worker found
            // through the GUID is its key.
            if (bgThreads[guid] != null && progressbars.ContainsKey(bgThreads[guid]))
                progressbars.Remove(bgThreads[guid]);

            if (bgThreads.ContainsKey(guid))
                bgThreads.Remove(guid);

            if (loadingForms.ContainsKey(guid))
                loadingForms.Remove(guid);
        }

        private BackgroundWorker GetBGThread(DoWorkEventHandler handler)
        {
            BackgroundWorker bgWorkerThread = new BackgroundWorker();
            if (handler != null)
                bgWorkerThread.DoWork += handler;

            bgWorkerThread.ProgressChanged += new ProgressChangedEventHandler(bgWorkerThread_ProgressChanged);
            // ReportProgress in UpdateProgressbar throws unless this is set.
            bgWorkerThread.WorkerReportsProgress = true;
            return bgWorkerThread;
        }

        private void bgWorkerThread_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {

        }

        private void bgWorkerThread_DoWork(object sender, DoWorkEventArgs e)
        {

        }

        public void UpdateProgressbar(int percentageCompleted, Guid guid)
        {
             // Unknown or cleared GUIDs are ignored. The bar's own value is set through
             // PercentageCompleted and UpdateProgressBar.
             if (bgThreads[guid] != null && progressbars[bgThreads[guid]] !=null)
             {
                 ((BackgroundWorker)bgThreads[guid]).ReportProgress(percentageCompleted);
                 ((bribeLioProgressBar)progressbars[bgThreads[guid]]).PercentageCompleted = percentageCompleted;
                 ((bribeLioProgressBar)progressbars[bgThreads[guid]]).UpdateProgressBar();
             }
        }
        /// <summary>
        /// Method to update the progressbar with User specified Values..
        /// </summary>
        /// <param name="percentageCompleted">Progress Bar Value</param>
        /// <param name="guid">Associated to any progress bar.</param>
        /// <param name="status">User sepcified Status Text</param>
        /// <param name="title">User Sepcified Title</param>
        public void UpdateProgressbar(int percentageCompleted, Guid guid, string status,string title)
        {
            // Title and status are set before the value.
            UpdateStatus(guid, title, status);
            UpdateProgressbar(percentageCompleted, guid);
        }

        private void UpdateStatus(Guid guid, string title, string status)
        {
            if (bgThreads[guid] != null && progressbars[bgThreads[guid]] != null)
            {
                ((bribeLioProgressBar)progressbars[bgThreads[guid]]).UpdateStatus(title, status);
            }
        }

        /// <summary>
        /// Method to update the progressbar with User specified Values..
        /// </summary>
        /// <param name="percentageCompleted">Progress Bar Value</param>
        /// <param name="guid">Associated to any progress bar.</param>
        /// <param name="status">User sepcified Status Text</param>
        public void UpdateProgressbar(int percentageCompleted, Guid guid, string status)
        {
            // percentageCompleted is not used here. Only the status text changes.
            UpdateStatus(guid, string.Empty, status);
        }

        /// <summary>
        /// Method to update the progressbar with User specified Values..
        /// </summary>
        /// <param name="guid">Associated to any progress bar.</param>
        /// <param name="status">User sepcified Status Text</param>
        /// <param name="title">User Sepcified Title</param>
        public void UpdateProgressbar(Guid guid, string title, string status)
        {
            UpdateStatus(guid, title, status);
        }


        /// <summary>
        /// Method to update the progressbar with User specified Values..
        /// </summary>
        /// <param name="guid">Associated to any progress bar.</param>
        /// <param name="status">User sepcified Status Text</param>
        public void UpdateProgressbar(Guid guid, string status)
        {
            UpdateStatus(guid, string.Empty, status);
        }

        /// <summary>
        /// Method to start the progressbar with User specified Values..
        /// </summary>
        /// <param name="guid">Associated to any progress bar with Progress Type 'Determinate'.</param>
        /// <param name="title">User sepcified Title</param>
        /// <param name="status">User sepcified Status Text</param>
        public void StartProgressBar(Guid guid, string title, string status)
        {
            StartProgressBar(guid);
            // The status is set after Show, so it goes onto a form that is already on screen.
            UpdateStatus(guid, title, status);
        }

        /// <summary>
        /// Method to start the progressbar with User specified Values..
        /// </summary>
        /// <param name="guid">Associated to any progress bar with Progress Type 'Determinate'.</param>
        /// <param name="title">User sepcified Title</param>        
        public void StartProgressBar(Guid guid, string title)
        {
            StartProgressBar(guid);
            UpdateStatus(guid, title, string.Empty);
        }


        public int GetPercentageCompleted(Guid guid)
        {
            // Throws NullReferenceException for an unknown or cleared GUID.
            return ((bribeLioProgressBar)progressbars[bgThreads[guid]]).ProgressBar.Value;
        }


        #endregion

        public event EventHandler<Interface.Services.StatusChangedEventArgs> StatusChanged;




        #region IiLevelProgressBarService Members

        /// <summary>
        /// Static, so loading forms are created one at a time across every instance of this
        /// service.
        /// </summary>
        static object objLock = new object();

        public Guid LaunchLoadingScreen()
        {
            Guid guid = Guid.NewGuid();
             try
             {
                 Thread th = new Thread(new ParameterizedThreadStart(LaunchLoadingForm));
                 // The form runs its own modal loop on this thread. The caller's thread does not
                 // block.
                 th.Start(guid);
               
                 // The thread is stored after Start. If Add fails, the exception is swallowed and
                 // the GUID is still returned.
                 bgThreads.Add(guid, th);
            }
             catch
             {
             }
             return guid;
            
        }
        private void LaunchLoadingForm(object guid)
        {
             try
             {
                 lock (objLock)
                 {
                    LoadingScreen loadingForm = new LoadingScreen();
                    // The form is stored under the boxed GUID. Guid is compared by value, so
                    // lookups by the same GUID find it.
                    loadingForms.Add(guid, loadingForm);
                    // ShowDialog blocks while the lock is held, so a second loading screen cannot
                    // appear until this one closes.
                    loadingForm.ShowDialog();
                 }
             }
             catch
             {
             }
        }

        public void CloseLoadingScreen(Guid guid)
        {
            if (bgThreads[guid] != null)
            {
                try
                {
                    ((Thread)bgThreads[guid]).Abort();
                }
                catch
                {
                }
            }
            
            // Entries are removed even when Abort fails.
            ClearResource(guid);
        }

        public void UpdateLoadingScreen(Guid guid, string status)
        {
            if (loadingForms[guid] != null)
            {
                ((LoadingScreen)loadingForms[guid]).UpdateStatus(status);
            }
        }

        #endregion
    }
}
