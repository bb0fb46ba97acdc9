namespace MimeRia.Infrastructure.Library.UI.SharedSmartParts
{
    /// <summary>The site schedule grid, as its presenter knows it.</summary>
    public interface ISiteCollectionScheduleGridView
    {
    }
}
