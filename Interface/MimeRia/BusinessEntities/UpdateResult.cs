namespace MimeRia.Infrastructure.Interface.BusinessEntities
{
    public class UpdateResult { public bool Result { get; set; } public string Message { get; set; } }
}
