/*
 * Shows one site, its jobs and each job's processes as nested bands of a grid, and lets the user
 * change a process's status and completion date before saving. The view keeps a SiteCollection in
 * a binding source. PopulateDataForSite or PopulateDataForJob filter the jobs and load that
 * collection. InitializeRow then fills the unbound name and status cells from each JobProcess, and
 * edits flag the process with EntityAction.Update. The injected presenter handles authorization,
 * date validation, start-date recalculation and saving, so it must be set before OnLoad runs.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using MimeRia.Infrastructure.Interface;
using MimeRia.Infrastructure.Interface.BusinessEntities;
using MimeRia.Infrastructure.Interface.BusinessEntities.Constants;
using MimeRia.Infrastructure.bribeLioSharedServices.Helper;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.ObjectBuilder;
using Microsoft.Practices.CompositeUI.EventBroker;

namespace MimeRia.Infrastructure.Library.UI.SharedSmartParts
{
    [SmartPart]
    public partial class SiteCollectionScheduleGridView : bribeLioUserControlBase, ISiteCollectionScheduleGridView
    {
        #region Declares
        /// <summary>
        /// Set through the Presenter property and disposed in Dispose together with the designer
        /// components.
        /// </summary>
        private SiteCollectionSchedulelGridViewPresenter _presenter;

        /// <summary>
        /// These keys must match the band and column keys created in InitializeComponent, because
        /// every grid lookup below goes through them.
        /// </summary>
        private const string JobProcessBand = "JobProcessCollection";
        private const string UnboundProcessStatusColumn = "unboundProcessStatusName";
        private const string BoundProcessStatusColumn = "ProcessStatus";
        private const string UnboundProcessNameColumn = "unboundProcessName";
        private const string EndDateColumn = "EndDate";
        /// <summary>
        /// Read by FilterJobs, so PopulateDataForSite assigns it before calling RemoveAll.
        /// </summary>
        private MimeRia.Infrastructure.Interface.BusinessEntities.Constants.Status currentFilterStatus;

        
        /// <summary>
        /// The permission key matches the grid's Name, which OnLoad passes to IsControlAuthorized.
        /// </summary>
        [ControlPermission("GrdSiteCollectionSchedule")]
        private UltraGrid GrdSiteCollectionSchedule = null;

        /// <summary>
        /// Holds the completion date as it was before the date dropdown opened. It sets the move
        /// direction and is the value restored when the new date is rejected.
        /// </summary>
        private DateTime lastEndDate;
        #endregion

        #region Constructors
        public SiteCollectionScheduleGridView()
        {
            InitializeComponent();
            // Replaces the designer's typeof(Site) placeholder with an empty SiteCollection, so
            // the SiteCollection getter returns a collection rather than null before any data is
            // loaded.
            siteCollectionBindingSource.DataSource = new SiteCollection();
        }
        #endregion

        #region Overrides
        protected override void OnLoad(EventArgs e)
        {
            // When authorized, the status column gets an enum value list and works as a dropdown.
            // Otherwise every column of every band becomes NoEdit and saving is disabled.
            if (_presenter.AuthorizationService.IsControlAuthorized(GrdSiteCollectionSchedule.Name))
            {
                //Set value list for process statuses
                GrdSiteCollectionSchedule.DisplayLayout.Bands[JobProcessBand].Columns[UnboundProcessStatusColumn].ValueList =
                    bribeLioUIControlHelper.GetValueListForEnum(typeof(ProcessStatusEnum));
            }
            else
            {
                //loop thru all the bands and columns and made it readonly
                foreach (UltraGridBand gridBand in GrdSiteCollectionSchedule.DisplayLayout.Bands)
                {
                    foreach (UltraGridColumn gridColumn in gridBand.Columns)
                    {
                        gridColumn.CellActivation = Activation.NoEdit;
                    }
                }

                btnSaveProcesses.Enabled = false;
            }
            //Expand all rows in grid
            GrdSiteCollectionSchedule.DisplayLayout.Rows.ExpandAll(true);
            //To Disable right-click context menu
            GrdSiteCollectionSchedule.ContextMenu = new System.Windows.Forms.ContextMenu();
        }
        #endregion
        #region Properties
        /// <summary>
        /// ObjectBuilder creates a new presenter for each view, and the setter points the presenter
        /// back at this view.
        /// </summary>
        [CreateNew]
        public SiteCollectionSchedulelGridViewPresenter Presenter
        {
            set
            {
                _presenter = value;
                _presenter.View = this;
            }
        }

        public BindingSource SiteCollectionBindingSource
        {
            set
            {
                siteCollectionBindingSource = value;
            }
            get
            {
                return siteCollectionBindingSource;
            }
        }

        /// <summary>
        /// Returns null when the data source holds anything other than a SiteCollection.
        /// </summary>
        public SiteCollection SiteCollection
        {
            get
            {
                return siteCollectionBindingSource.DataSource as SiteCollection;
            }
            set
            {
                siteCollectionBindingSource.DataSource = value;
            }
        }

        public UltraGrid SiteScheduleGrid
        {
            get { return GrdSiteCollectionSchedule; }
        }

        public MimeRia.Infrastructure.Interface.BusinessEntities.Constants.Status CurrentFilterStatus
        {
            get { return currentFilterStatus; }
            set { currentFilterStatus = value; }
        }
        #endregion

        #region Public methods
        /// <summary>
        /// The filter removes jobs from the caller's own site.JobCollection in place. Assigning a
        /// new collection through the SiteCollection property then rebinds the grid.
        /// </summary>
        public void PopulateDataForSite(Site site, MimeRia.Infrastructure.Interface.BusinessEntities.Constants.Status filterStatus)
        {
            SiteCollection siteCollection = new SiteCollection();
            currentFilterStatus = filterStatus;
            
            //Remove the jobs not of selected status
            site.JobCollection.RemoveAll(FilterJobs);

            siteCollection.Add(site);
            SiteCollection = siteCollection;
        }

        /// <summary>
        /// Returns true, meaning remove, for every job whose status differs from the filter. For
        /// example, with the filter set to Active, a Closed job is removed and an Active job is
        /// kept.
        /// </summary>
        bool FilterJobs(Job job)
        {
            return job.Status == currentFilterStatus ? false : true;
        }

        /// <summary>
        /// Wraps a single job in a new Site. SiteID is first taken from job.ParentID and then
        /// overwritten with the parent node's UID. Filtering by the job's own status always keeps
        /// that job.
        /// </summary>
        public void PopulateDataForJob(Job job, PSJData selectedNode)
        {
            Site site = new Site();
            site.SiteID = job.ParentID;

            //Set site data
            PSJBase jobSite = selectedNode.Parent.NewEntity();
            jobSite.CopyFromPsjData(selectedNode.Parent);
            site.Description = jobSite.Description;

            site.SiteID = jobSite.UID;

            JobCollection jobCollection = new JobCollection();
            jobCollection.Add(job);

            site.JobCollection = jobCollection;
            
            PopulateDataForSite(site, job.Status);
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Only the status dropdown is handled here. It builds a ProcessStatus that carries only
        /// the chosen name, stores it in the bound ProcessStatus cell and marks the row's
        /// JobProcess for update.
        /// </summary>
        void GrdSiteCollectionSchedule_CellListSelect(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
        {
            //If it is process status, then set edit jobproces state to dirty
            if (e.Cell.Column.Key.Equals(UnboundProcessStatusColumn))
            {
                ProcessStatus processStatus = new ProcessStatus();
                processStatus.ProcessStatusName = e.Cell.Text;

                //assign the process status to unbound column
                e.Cell.Row.Cells[BoundProcessStatusColumn].Value = processStatus;

                ((JobProcess)e.Cell.Row.ListObject).EntityAction = EntityAction.Update;
            }
        }

        /// <summary>
        /// The unbound process name and status columns have no data member, so their values are
        /// copied from the row's JobProcess each time a process row is initialized.
        /// </summary>
        void GrdSiteCollectionSchedule_InitializeRow(object sender, InitializeRowEventArgs e)
        {
            if (e.Row.Band.Key.Equals(JobProcessBand) && e.Row.Cells.Count > 0)
            {
                //Set the value from unbound columns
                e.Row.Cells[UnboundProcessNameColumn].Value = ((JobProcess)e.Row.ListObject).Process.ProcessName;
                //set the value of process status for display
                e.Row.Cells[UnboundProcessStatusColumn].Value = ((JobProcess)e.Row.ListObject).ProcessStatus.ProcessStatusName;
            }

        }

        //Saves the process details to database
        void btnSaveProcesses_Click(object sender, EventArgs e)
        {
            // The whole collection is handed to the presenter, which decides what to save.
            _presenter.SaveJobProcesses(SiteCollection);
        }

        //to get last data
        private void GrdSiteCollectionSchedule_BeforeCellListDropDown(object sender, CancelableCellEventArgs e)
        {
            // DateTime.Parse throws if the cell text is empty or not a date.
            if (e.Cell.Column.Key.Equals(EndDateColumn)) 
            {
                this.lastEndDate = DateTime.Parse(e.Cell.Text);
            }

        }

        //To fix SF 7058 - update datetime as date 
        private void GrdSiteCollectionSchedule_AfterCellListCloseUp(object sender, CellEventArgs e)
        {
            if (e.Cell.Column.Key.Equals(EndDateColumn))
            {
                // Row.Update commits the chosen date to the JobProcess, so EndDate and the cell
                // text below both hold the new value.
                e.Cell.Row.Update();
                if (_presenter.ValidateProcessEndDate(DateTime.Parse(e.Cell.Text)))
                {
                    JobProcess jobprocess = (JobProcess)e.Cell.Row.ListObject;
                    // Forward is true when the new end date is later, for example a move from the
                    // 5th to the 8th. A move back to the 2nd gives false.
                    bool forward = lastEndDate.CompareTo(jobprocess.EndDate) < 0 ? true : false;
                    jobprocess.StartDate = _presenter.GetStartDateForMovedEndDate(jobprocess.StartDate, lastEndDate, jobprocess.EndDate, forward);
                    jobprocess.EntityAction = EntityAction.Update;
                }
                else
                {
                    // A rejected date is replaced by the value captured before the dropdown
                    // opened.
                    e.Cell.Value = lastEndDate;
                }
            }
        }
        //Disable keydown to fix SF 7058
        private void GrdSiteCollectionSchedule_KeyDown(object sender, KeyEventArgs e)
        {
            // Every key press in the grid is swallowed, so values can change only through the
            // dropdowns.
            e.SuppressKeyPress = true;
        }
        
        //on check for dirty jobprocesses
        [EventSubscription("topic://bribeLioEventBroker/CheckForDirtyJobProcesses", ThreadOption = ThreadOption.Publisher)]
        public void OnCheckForDirtyJobProcesses(object sender, EventArgs eventArgs)
        {
            // Runs on the publisher's thread. After the presenter's check, ResetBindings(false)
            // refreshes values without a schema change and the rows are expanded again. Any
            // exception goes to the work item's exception service.
            try
            {
                //check for dirty entities
                _presenter.CheckForDirtyJobProcesses(SiteCollection);
                
                siteCollectionBindingSource.ResetBindings(false);
                
                //Expand all rows in grid
                GrdSiteCollectionSchedule.DisplayLayout.Rows.ExpandAll(true);
            }
            catch (Exception ex)
            {
                _presenter.bribeLioWorkItem.ExceptionService.HandleException(ex);
            }

        }
        #endregion

        //Event handler to show all the job/sites under a group
        private void GrdJobScheduleDetails_InitializeGroupByRow(object sender, InitializeGroupByRowEventArgs e)
        {
            // For a Site group the row count is appended, for example "Main(3 Jobs)".
            if (e.Row.Column.Key == "Site")
            {
                e.Row.Description = e.Row.Value.ToString() + "(" + e.Row.Rows.Count + " Jobs)";
            }
            if (e.Row.Column.Key == "JobNames")
            {
                e.Row.Description = e.Row.Value.ToString() + "  ([current process])";
            } 
        }
    }
}
