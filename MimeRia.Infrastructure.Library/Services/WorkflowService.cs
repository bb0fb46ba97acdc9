/*
 * Computes working days and working-day durations, and checks that no job process ends after the
 * job's Shipping process. It also stores and loads job processes in one XML file, matching jobs by
 * UID. Every save reads the whole file, replaces the entries of jobs that have updated processes,
 * and writes the whole file back. Only after that write succeeds are the saved processes marked
 * unchanged. Both saving and loading need the file to exist: StreamReader throws when it is
 * missing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using MimeRia.Infrastructure.Interface.BusinessEntities;
using MimeRia.Modules.SharedServices.Services.Interface;
using MimeRia.Modules.SharedServices.Services.Interface.Services;

namespace MimeRia.Infrastructure.Library.Services
{
    /// <summary>
    /// Working days (Monday to Friday) and the processes of jobs, kept by job UID in
    /// WorkflowStore.xml beside the program.
    /// </summary>
    public class WorkflowService : IWorkflowService
    {
        #region class members.

        /// <summary>
        /// Compared with == in ValidateJobProcessDates, so the process name must match exactly,
        /// including case.
        /// </summary>
        private const string ShippingProcess = "Shipping";

        /// <summary>
        /// Fixed when the type loads; the path is beside the program, not in the current directory.
        /// </summary>
        private static readonly string storeFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WorkflowStore.xml");

        /// <summary>
        /// Built once for JobCollection and reused by Load and SaveJobProcessCollection.
        /// </summary>
        private static readonly XmlSerializer serializer = new XmlSerializer(typeof(JobCollection));

        #endregion

        #region IWorkflowService Members

        public bool IsWorkingDay(DateTime date)
        {
            // Only Saturdays and Sundays are excluded; holidays count as working days.
            return date.DayOfWeek != DayOfWeek.Saturday && date.DayOfWeek != DayOfWeek.Sunday;
        }

        /// <summary>
        /// Counts the working days after the earlier date, up to and including the later one,
        /// ignoring time of day. The argument order and movingForwardInTime do not change the
        /// result. For example, Friday to Monday steps through Saturday, Sunday and Monday and
        /// gives 1. The same date gives 0.
        /// </summary>
        public double GetNumberOfWorkingDaysInTimeSpan(DateTime lastDate, DateTime newDate, bool movingForwardInTime)
        {
            double days = 0;
            DateTime day = (lastDate < newDate ? lastDate : newDate).Date;
            DateTime to = (lastDate < newDate ? newDate : lastDate).Date;
            while (day < to)
            {
                day = day.AddDays(1);
                if (IsWorkingDay(day))
                    days++;
            }
            return days;
        }

        public DateTime GetDateForDuration(DateTime date, double duration, bool movingForwardInTime)
        {
            // The start date counts as day one when it is a working day. For example, Thursday
            // with duration 3 going forward counts Thursday 1, Friday 2, skips the weekend, and
            // returns Monday. A duration of 1 or less on a working day returns the date unchanged,
            // and 2.5 needs 3 days. Time of day is kept.
            double days = IsWorkingDay(date) ? 1 : 0;
            while (days < duration)
            {
                date = date.AddDays(movingForwardInTime ? 1 : -1);
                if (IsWorkingDay(date))
                    days++;
            }
            return date;
        }

        public void ValidateJobProcessDates(JobProcessCollection jobProcesses)
        {
            // Only the first Shipping process is used; with none, the second loop checks nothing.
            JobProcess shipping = null;
            foreach (JobProcess jobProcess in jobProcesses)
            {
                if (jobProcess.Process.ProcessName == ShippingProcess)
                {
                    shipping = jobProcess;
                    break;
                }
            }
            foreach (JobProcess jobProcess in jobProcesses)
            {
                // The check is strictly greater, so a process ending on the shipping date passes,
                // and the Shipping process never fails against itself.
                if (shipping != null && jobProcess.EndDate > shipping.EndDate)
                    throw new InvalidShipmentDateException(jobProcess.Process.ProcessName + " ends after the shipment date " + shipping.EndDate.ToShortDateString() + ".");
            }
        }

        /// <summary>
        /// Stores the processes of the sites' jobs that have updated ones, and sets those back to
        /// unchanged.
        /// </summary>
        public UpdateResult SaveJobProcessCollection(SiteCollection siteCollection)
        {
            UpdateResult result = new UpdateResult();
            try
            {
                JobCollection stored = Load();
                List<JobProcess> saved = new List<JobProcess>();
                foreach (Site site in siteCollection)
                {
                    foreach (Job job in site.JobCollection)
                    {
                        // Jobs with no process collection, or with no process marked Update, are
                        // skipped and keep their stored entry as it is.
                        JobProcessCollection updated = job.JobProcessCollection == null ? new JobProcessCollection() : job.JobProcessCollection.FindBy("EntityAction", EntityAction.Update);
                        if (updated.Count == 0)
                            continue;
                        // Runs backwards so that RemoveAt does not shift entries not yet checked.
                        // Every entry with this UID is removed, so duplicate entries collapse into
                        // one.
                        for (int i = stored.Count - 1; i >= 0; i--)
                        {
                            if (stored[i].UID == job.UID)
                                stored.RemoveAt(i);
                        }
                        // The stored job carries only the UID and the job's whole process
                        // collection, not just the updated processes.
                        Job storedJob = new Job();
                        storedJob.UID = job.UID;
                        storedJob.JobProcessCollection = job.JobProcessCollection;
                        stored.Add(storedJob);
                        saved.AddRange(updated);
                    }
                }
                // Overwrites the whole file. If this fails, the catch leaves Result false and the
                // processes stay marked Update.
                using (StreamWriter writer = new StreamWriter(storeFile))
                    serializer.Serialize(writer, stored);
                // The reset happens only after the write has succeeded, so a failed save can be
                // retried.
                foreach (JobProcess jobProcess in saved)
                {
                    jobProcess.EntityAction = EntityAction.Unchanged;
                }
                result.Result = true;
            }
            catch (Exception ex)
            {
                // Nothing was stored, so the processes stay marked for update.
                result.Message = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// The job's stored processes; none when the job has never been saved.
        /// </summary>
        public JobProcessCollection GetJobProcesses(Job job)
        {
            // Reads the file again on every call and returns the first stored job with the same
            // UID.
            foreach (Job storedJob in Load())
            {
                if (storedJob.UID == job.UID)
                    return storedJob.JobProcessCollection;
            }
            return new JobProcessCollection();
        }

        #endregion

        #region Private Methods

        private static JobCollection Load()
        {
            using (StreamReader reader = new StreamReader(storeFile))
                return (JobCollection)serializer.Deserialize(reader);
        }

        #endregion
    }
}
