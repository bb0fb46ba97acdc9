using System;
using MimeRia.Infrastructure.Interface.BusinessEntities;

namespace MimeRia.Modules.SharedServices.Services.Interface
{
    /// <summary>Thrown when a process of a job ends after the job's shipment.</summary>
    public class InvalidShipmentDateException : Exception
    {
        public InvalidShipmentDateException(string message) : base(message)
        {
        }
    }
}

namespace MimeRia.Modules.SharedServices.Services.Interface.Services
{
    /// <summary>Working days, and the stored processes of jobs.</summary>
    public interface IWorkflowService
    {
        bool IsWorkingDay(DateTime date);
        /// <summary>The working days after the earlier date up to the later one.</summary>
        double GetNumberOfWorkingDaysInTimeSpan(DateTime lastDate, DateTime newDate, bool movingForwardInTime);
        /// <summary>The last day of a duration of working days that counts the date itself as the first.</summary>
        DateTime GetDateForDuration(DateTime date, double duration, bool movingForwardInTime);
        void ValidateJobProcessDates(JobProcessCollection jobProcesses);
        UpdateResult SaveJobProcessCollection(SiteCollection siteCollection);
        JobProcessCollection GetJobProcesses(Job job);
    }
}
