namespace MimeRia.Infrastructure.Interface.BusinessEntities.Constants
{
    /// <summary>The status of a job.</summary>
    public enum Status
    {
        Open,
        Closed,
        Retired
    }

    /// <summary>The statuses a job process can be given.</summary>
    public enum ProcessStatusEnum
    {
        NotStarted,
        InProgress,
        Completed
    }
}
