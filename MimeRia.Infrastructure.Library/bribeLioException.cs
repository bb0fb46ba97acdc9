using System;
using MimeRia.Infrastructure.Interface;
using MimeRia.Infrastructure.Library.Helper;

namespace MimeRia.Infrastructure.Library
{
    /// <summary>
    /// This is the general application exception that occurs any where in the
    /// bribeLio application
    /// </summary>
    public class bribeLioException : System.ApplicationException
    {
        private SeverityLevel severityLevelOfException;
        private LogLevel logLevelOfException;
        private Exception innerException;
        private Message message;
        private string messageId;
        private string exceptionMessage;
        private string placeHolderMessage;

        #region Getter & Setter
        /// <summary>
        /// Message Id of the Exception 
        /// </summary>
        public string MessageId
        {
            get { return messageId; }
            set { messageId = value; }
        }

        /// <summary>
        /// LogLevel of the exception
        /// </summary>
        public LogLevel LogLevel
        {
            get { return logLevelOfException; }
        }

        /// <summary>
        /// Severity of the Exception
        /// </summary>
        public SeverityLevel SeverityLevel
        {
            get { return severityLevelOfException; }
        }

        /// <summary>
        /// Joint the parameterized message with placeholders
        /// by replacing the placeholders with the actualstings
        /// </summary>
        public override string Message
        {
            get
            {
                // Without a configured message, this falls back to the text passed to the base
                // constructor.
                if (message == null)
                    return base.Message;
                else
                    return message.Value.Replace("[]", placeHolderMessage);
            }

        }

        #endregion

        /// <summary>
        /// Default Constructor for bribeLioException
        /// </summary>
        public bribeLioException()
            : base()
        {

        }

        /// <summary>
        /// Constructor for the bribeLioException which takes all the required parameters <BR></BR>
        /// to denote the exception concerned
        /// </summary>
        /// <param name="severityLevel">Severity Level of the exception concerned</param>
        /// <param name="logLevel">LogLevel of the exception concerned</param>
        /// <param name="exception">Inner Exception of the exception concerned</param>
        /// <param name="exceptionMessage">Exception Message of the exception concerned</param>
        public bribeLioException(SeverityLevel severityLevel, LogLevel logLevel, Exception exception, string exceptionMessage)
            : base(exceptionMessage)
        {
            severityLevelOfException = severityLevel;
            logLevelOfException = logLevel;
            // Stored in a private field only; the base InnerException property stays null for this
            // constructor.
            innerException = exception;
            this.exceptionMessage = exceptionMessage;
        }

        /// <summary>
        /// Constructor for the bribeLioException which takes the messageId <BR></BR>
        /// as an input parameter and pulls out the other parameters
        /// </summary>
        /// <param name="messageId">Message id of the exception being thrown</param>
        public bribeLioException(string messageId)
        {
            this.messageId = messageId;
            Intialize();
        }

        /// <summary>
        /// Constructor for the bribeLioException which takes the messageId and placeholder message <BR></BR>
        /// as an input parameter and pulls out the other parameters
        /// </summary>
        /// <param name="messageId">Message id of the exception being thrown</param>
        /// <param name="placeHolderMessage">Placeholder message of the exception being thrown</param>
        public bribeLioException(string messageId, string placeHolderMessage)
        {
            this.messageId = messageId;
            this.placeHolderMessage = placeHolderMessage;
            Intialize();
        }

        /// <summary>
        /// Constructor for the bribeLioException which takes the messageId and inner exception <BR></BR>
        /// as an input parameter and pulls out the other parameters
        /// </summary>
        /// <param name="messageId">Message id of the exception being thrown</param>
        /// <param name="ex">Inner exception of the exception being thrown</param>
        public bribeLioException(string messageId, Exception ex)
            : base(messageId, ex)
        {
            // For this constructor the base Message is the message id itself, which Message shows
            // when no configured message is found.
            this.messageId = messageId;
            Intialize();
        }

        /// <summary>
        /// Joint all the required parameter which were passed by any one of the 
        /// constructors by querying the Xml Store and populates the <BR></BR>
        /// bribeLioException
        /// </summary>
        private void Intialize()
        {
            // Needs bribeLioUtility's config service to be set; otherwise building the exception
            // throws.
            message = bribeLioUtility.GetMessageObject(messageId);
            if (message != null)
            {
                if (!string.IsNullOrEmpty(message.SeverityLevel))
                {
                    // An undefined level name gives the enum's default value.
                    severityLevelOfException = bribeLioUtility.ParseEnum<SeverityLevel>(message.SeverityLevel);
                }
                if (!string.IsNullOrEmpty(message.LogLevel))
                {
                    logLevelOfException = bribeLioUtility.ParseEnum<LogLevel>(message.LogLevel);
                }
            }
        }

    }
}
