namespace MimeRia.Infrastructure.Interface.BusinessEntities
{
    /// <summary>Whether a save succeeded, with the message telling why not.</summary>
    public class UpdateResult { public bool Result { get; set; } public string Message { get; set; } }
}
