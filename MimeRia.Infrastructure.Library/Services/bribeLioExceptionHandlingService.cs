using System;
using System.Windows.Forms;

using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.WinForms;

using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Infragistics.Win.UltraWinExplorerBar;

using MimeRia.Infrastructure.Interface;
using MimeRia.Infrastructure.Interface.Constants;
using MimeRia.Infrastructure.Interface.Services;
using MimeRia.Infrastructure.Library.Helper;


namespace MimeRia.Infrastructure.Library.Services
{
    /// <summary>
    /// Shows errors by severity and always passes them to the "Default Policy" exception policy.
    /// </summary>
    public class bribeLioExceptionHandlingService : IExceptionHandlingService
    {
        IiLevelMessageBoxService messageBoxService;

        public bribeLioExceptionHandlingService([ServiceDependency] IiLevelMessageBoxService messageBoxService)
        {
            this.messageBoxService = messageBoxService;
        }

        /// <summary>
        /// Logs the exception and displays a messagebox with some friendly info
        /// to user.
        /// </summary>
        /// <param name="ex">The exception to handle</param>
        public void HandleException(Exception ex)
        {
            // Overloads are chosen at compile time. A bribeLioException typed as Exception is
            // routed here so it still gets its message box.
            if (ex is bribeLioException)
            {
                // cast the exception so it can be passed through the
                // bribeLioException handler
                HandleException(ex as bribeLioException);
                return;
            }

            ExceptionPolicy.HandleException(ex, "Default Policy");
        }

        /// <summary>
        /// Logs the exception and displays a messagebox with some friendly info
        /// to user.
        /// </summary>
        /// <param name="ex">The exception to handle</param>
        public void HandleException(bribeLioException ex)
        {
            // The dialog only appears when the message id resolves. Its title comes from the
            // message object and its text from the exception. Severity levels not listed show
            // nothing.
            MimeRia.Infrastructure.Interface.Message messageObject = bribeLioUtility.GetMessageObject(ex.MessageId);
            if (messageObject != null)
            {
                switch (ex.SeverityLevel)
                {
                    case SeverityLevel.Critical:
                        {
                            messageBoxService.ShowDialog(ex.Message, DisplayOption.OK, messageObject.Title);
                            break;
                        }
                    case SeverityLevel.Fatal:
                        {
                            messageBoxService.ShowDialog(ex.Message, DisplayOption.OK, messageObject.Title);
                            // Exit asks the message loops to close and returns, so the policy
                            // below still runs.
                            Application.Exit();
                            break;
                        }
                    case SeverityLevel.Information:
                        {
                            // Information is shown without the OK option.
                            messageBoxService.ShowDialog(ex.Message, DisplayOption.None, messageObject.Title);
                            break;
                        }
                }
            }

            // Then passes it off to the policy
            ExceptionPolicy.HandleException(ex, "Default Policy");
        }
    }
}
