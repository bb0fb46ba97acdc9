/*
 * Tracks unsaved job process edits in a site schedule and saves them according to the shell's
 * active group. Edits count as pending when any job has processes marked EntityAction.Update, and
 * the same check can also validate those processes' dates. In "Job Manager" the save is handed off
 * by publishing a global event. In "Tracking" the workflow service saves directly and a refresh
 * event is published on success.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Infragistics.Win.UltraWinGrid;
using MimeRia.Infrastructure.Interface;
using MimeRia.Infrastructure.Interface.BusinessEntities;
using MimeRia.Infrastructure.Interface.Constants;
using MimeRia.Infrastructure.Interface.Services;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.CompositeUI;
using System.Windows.Forms;
using MimeRia.Modules.SharedServices.Services.Interface.Services;
using MimeRia.Modules.SharedServices.Services.Interface;
namespace MimeRia.Infrastructure.Library.UI.SharedSmartParts
{
  public class SiteCollectionSchedulelGridViewPresenter : bribeLioPresenterBase<ISiteCollectionScheduleGridView>
  {
    #region Event Handlers

    /// <summary>
    /// Global topic, raised only in the "Job Manager" group to hand the save to subscribers.
    /// </summary>
    [EventPublication("topic://bribeLioEventBroker/SaveJobProcessCollection", PublicationScope.Global)]
    public event EventHandler<EventArgs> SaveJobProcessCollection;

    /// <summary>
    /// Raised only after a successful "Tracking" save.
    /// </summary>
    [EventPublication("topic://bribeLioEventBroker/RefreshTracking", PublicationScope.Global)]
    public event EventHandler<EventArgs> RefreshTracking;


    #endregion

    #region Services

    private IWorkflowService workflowService;
    /// <summary>
    /// Set by CompositeUI injection, and the class reads the private field.
    /// </summary>
    [ServiceDependencyAttribute]
    public IWorkflowService WorkflowService
    {
      set { workflowService = value; }
    }

    private IiLevelMessageBoxService messageBoxService;
    [ServiceDependencyAttribute]
    public IiLevelMessageBoxService MessageBoxService
    {
      set { messageBoxService = value; }
    }

    private IiLevelAuthorizationService authorizationService;
    /// <summary>
    /// Fetched from the work item on each read rather than injected.
    /// </summary>
    public IiLevelAuthorizationService AuthorizationService
    {
      get { return bribeLioWorkItem.Services.Get<IiLevelAuthorizationService>(); }
    }

    private IiLevelShellService shellService;
    [ServiceDependencyAttribute]
    public IiLevelShellService ShellService
    {
      set { shellService = value; }
    }


    #endregion

    #region Overriden Methods

    public override void OnViewReady()
    {
      base.OnViewReady();
    }

    #endregion

    #region Methods

    /// <summary>
    /// If checking or saving throws an InvalidShipmentDateException, it is shown in a dialog and
    /// the pending edits are kept.
    /// </summary>
    internal void SaveJobProcesses(SiteCollection siteCollection)
    {
      bool jobProcessesCollectionIsUpdated = false;
      try
      {
        jobProcessesCollectionIsUpdated = IsJobProcessCollecitonDirty(siteCollection, true);
        if (jobProcessesCollectionIsUpdated)
        {
          SaveProcessesForModule(shellService.ActiveGroupText, siteCollection);
        }
      }
      catch (InvalidShipmentDateException exp)
      {
        messageBoxService.ShowDialog(exp.Message, DisplayOption.Information, "Job Manager");
      }
    }

    /// <summary>
    /// Does not stop at the first dirty job, so when checkValid is true the dates of every dirty
    /// job are validated.
    /// </summary>
    private bool IsJobProcessCollecitonDirty(SiteCollection siteCollection, bool checkValid)
    {
      bool isJobProcessCollectinDirty = false;
      IList jobProcessesToSave = new JobProcessCollection();

      foreach (Site site in siteCollection)
      {
        foreach (Job job in site.JobCollection)
        {
          // A null process collection counts as having no updates.
          jobProcessesToSave = (job.JobProcessCollection != null) ? job.JobProcessCollection.FindBy("EntityAction", EntityAction.Update) : new JobProcessCollection();
          if (jobProcessesToSave.Count > 0)
          {
            if (checkValid)
            {
              workflowService.ValidateJobProcessDates(job.JobProcessCollection);
            }
            isJobProcessCollectinDirty = true;
          }
        }
      }
      return isJobProcessCollectinDirty;
    }

    /// <summary>
    /// Any other group text saves nothing.
    /// </summary>
    private void SaveProcessesForModule(string activeModule, SiteCollection siteCollection)
    {
      UpdateResult updateResult;

      switch (activeModule)
      {
        case ("Job Manager"):
          RaiseSaveJobProcessCollection(null);
          break;
        case ("Tracking"):
          updateResult = workflowService.SaveJobProcessCollection(siteCollection);
          // On failure the service's message is shown; on success a tracking refresh is published.
          if (updateResult.Result == false)
            messageBoxService.ShowDialog(updateResult.Message, DisplayOption.Information, "Tracking");
          if (updateResult.Result == true)
            RaiseRefreshTracking(null);
          break;
      }
    }

    /// <summary>
    /// Raising the event with no subscribers does nothing.
    /// </summary>
    protected virtual void RaiseSaveJobProcessCollection(EventArgs eventArgs)
    {
      if (SaveJobProcessCollection != null)
      {
        this.SaveJobProcessCollection(this, eventArgs);
      }
    }
    protected virtual void RaiseRefreshTracking(EventArgs eventArgs)
    {
      if (RefreshTracking != null)
      {
        this.RefreshTracking(this, eventArgs);
      }
    }

    /// <summary>
    /// Shows a message by id when the date is not a working day.
    /// </summary>
    internal bool ValidateProcessEndDate(DateTime endDate)
    {
      bool isEndDateValid = workflowService.IsWorkingDay(endDate);
      if (!isEndDateValid)
      {
        messageBoxService.ShowDialogForMessageId("JobProcessOnNonWorkingDay", DisplayOption.Information);
      }
      return isEndDateValid;
    }

    /// <summary>
    /// Moves the start date by the number of working days between the old and new end dates, plus
    /// one. For example, a count of 2 becomes a duration of 3.
    /// </summary>
    internal DateTime GetStartDateForMovedEndDate(DateTime startDate, DateTime lastEndDate, DateTime newEndDate, bool movingForwardInTime)
    {
      double numOfWorkDays = workflowService.GetNumberOfWorkingDaysInTimeSpan(lastEndDate, newEndDate, movingForwardInTime);
      return workflowService.GetDateForDuration(startDate, numOfWorkDays + 1, movingForwardInTime);
    }

    /// <summary>
    /// The first check skips validation so the user is asked before anything else. On OK it runs
    /// again with validation and its result is ignored, so the dates are validated before saving.
    /// </summary>
    internal void CheckForDirtyJobProcesses(SiteCollection siteCollection)
    {
      try
      {
        if (IsJobProcessCollecitonDirty(siteCollection, false))
        {
          DialogResult result = messageBoxService.ShowDialog("Do you want to save the changes to the schedule?", DisplayOption.Question, "Job Manager");
          if (result == DialogResult.OK)
          {
            IsJobProcessCollecitonDirty(siteCollection, true);
            SaveProcessesForModule(shellService.ActiveGroupText, siteCollection);
          }
          else
          {
            // Any other answer discards the edits.
            ResetProcessesToUnchanged(siteCollection);
          }
        }

      }
      catch (InvalidShipmentDateException exp)
      {
        // Invalid dates throw away the pending edits here, unlike SaveJobProcesses.
        ResetProcessesToUnchanged(siteCollection);
        messageBoxService.ShowDialog(exp.Message, DisplayOption.Information, "Job Manager");
      }
      catch (Exception exp)
      {
        // Other failures go to the work item's exception service.
        bribeLioWorkItem.ExceptionService.HandleException(exp);
      }
    }

    /// <summary>
    /// Reloads the processes of edited jobs from the workflow service, which drops the local
    /// changes. Jobs without edits are left as they are.
    /// </summary>
    private void ResetProcessesToUnchanged(SiteCollection siteCollection)
    {
      foreach (Site site in siteCollection)
      {
        foreach (Job job in site.JobCollection)
        {
          if (job.JobProcessCollection != null && job.JobProcessCollection.FindBy("EntityAction", EntityAction.Update).Count > 0)
          {
            job.JobProcessCollection = workflowService.GetJobProcesses(job);
          }
        }
      }
    }
    #endregion
  }
}
