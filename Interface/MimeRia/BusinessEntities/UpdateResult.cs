namespace MimeRia.Infrastructure.Interface.BusinessEntities
{
    /// <summary>
    /// Whether an update succeeded, and the message when it did not.
    /// </summary>
    public class UpdateResult
    {
        private bool result;

        private string message;

        public bool Result
        {
            get { return result; }
            set { result = value; }
        }

        public string Message
        {
            get { return message; }
            set { message = value; }
        }
    }
}
