/*
 * Shows modal message boxes, either for a message looked up by ID through bribeLioUtility or for
 * text passed in directly. Each public overload works out the text, fills in any placeholder, and
 * picks a display option and a title. It then hands these to DisplayDialog, which chooses a form
 * class for the option, wraps long text, sets the icon and caption, shows the form modally and
 * returns its DialogResult. When a caller gives no option, GetDisplayOption takes it from the
 * message's Type.
 */
namespace MimeRia.Infrastructure.Library.Services
{
    #region using directive
    using System;

    using MimeRia.Infrastructure.Interface.Services;
    using MimeRia.Infrastructure.Interface.Constants;
    using MimeRia.Infrastructure.Library.UI;
    using System.Windows.Forms;
    using System.Drawing;
    using Helper;
    using Properties;
    using MimeRia.Infrastructure.Interface;
    using Message = MimeRia.Infrastructure.Interface.Message;
    #endregion

    public class bribeLioMessageBoxService : IiLevelMessageBoxService
    {
        #region class members.

        IiLevelConfigService configService;

        #endregion

        #region Constructor
        public bribeLioMessageBoxService(IiLevelConfigService configService)
        {
            this.configService = configService;
        }
        #endregion
        #region IiLevelMessageBoxService Members

        public DialogResult ShowDialogForMessageId(string messageID)
        {
            // The text and the display option both come from the same message ID. A null title is
            // passed on, so the caption comes from GetMessageBoxTitle.
            return DisplayDialog(GetMessage(messageID), GetDisplayOption(messageID));
        }

        public DialogResult ShowDialogForMessageId(string messageID, string placeHolderString)
        {
            // The option comes from the message's Type before handing over to the overload that
            // fills in the "[]" placeholder.
            return ShowDialogForMessageId(messageID, placeHolderString, GetDisplayOption(messageID));
        }
        private DisplayOption GetDisplayOption(string messageId)
        {
            Message message = bribeLioUtility.GetMessageObject(messageId);
            if (message != null)
            {
                // An empty Type falls back to ErrorWithoutRetryCancel; any other Type text is
                // converted to the enum by ParseEnum.
                return string.IsNullOrEmpty(message.Type) ? DisplayOption.ErrorWithoutRetryCancel : bribeLioUtility.ParseEnum<DisplayOption>(message.Type);
            }
            else
            {
                // An ID with no message object gets the same fallback as an empty Type.
                return DisplayOption.ErrorWithoutRetryCancel;
            }
        }

        public DialogResult ShowDialogForMessageId(string messageID, string placeHolderString, string rangeMessage, DisplayOption displayOption, string messageTitle)
        {

            string msg = GetMessage(messageID);
            Message messageObj = bribeLioUtility.GetMessageObject(messageID);

            // The text from GetMessage is replaced here by the message object's Value, with every
            // "[]" swapped for the placeholder; for example "File [] not found" with "a.txt" gives
            // "File a.txt not found".
            msg = messageObj.Value.Replace("[]", placeHolderString);
            // A null or empty title falls back to the message's own Title. Only a title that is
            // still null gets the option-based title in DisplayDialog.
            messageTitle = string.IsNullOrEmpty(messageTitle) ? messageObj.Title : messageTitle;

            // The range text is appended with no separator, so any spacing must be part of
            // rangeMessage.
            msg = msg + rangeMessage;

            return DisplayDialog(msg, displayOption, messageTitle);
        }

        public DialogResult ShowDialogForMessageId(string messageID, string placeHolderString, DisplayOption displayOption, string messageTitle)
        {

            string msg = GetMessage(messageID);
            Message messageObj = bribeLioUtility.GetMessageObject(messageID);

            msg = messageObj.Value.Replace("[]", placeHolderString);
            messageTitle = string.IsNullOrEmpty(messageTitle) ? messageObj.Title : messageTitle;

            return DisplayDialog(msg, displayOption, messageTitle);
        }

        public DialogResult ShowDialogForMessageId(string messageID, DisplayOption displayOption, string MessageBoxTitle)
        {

            string message = GetMessage(messageID);            
            
            // The title passes through unchanged: null gives the option-based caption, while an
            // empty string gives a blank caption.
            return DisplayDialog(message, displayOption, MessageBoxTitle);
        }

        public DialogResult ShowDialogForMessageId(string messageID, DisplayOption displayOption)
        {

            string message = GetMessage(messageID);

            return DisplayDialog(message, displayOption);
        }

        public DialogResult ShowDialogForMessageId(string messageID, string placeHolderString, DisplayOption displayOption)
        {
            // Passing string.Empty makes the called overload use the message object's Title.
            return ShowDialogForMessageId(messageID, placeHolderString, displayOption, string.Empty);
        }

        public DialogResult ShowDialog(string message)
        {
            // The argument is shown as literal text, not looked up as an ID.
            return DisplayDialog(message, DisplayOption.Information);
        }

        #endregion

        #region Private Functions

        private DialogResult DisplayDialog(string message, DisplayOption displayOption)
        {
            return DisplayDialog(message, displayOption, null);
        }

        private DialogResult DisplayDialog(string message, DisplayOption displayOption, string messageBoxTitle)
        {
            bribeLioMessageBoxBase alertMessageBox = null;

            // Custom, Information and every option not listed here, including
            // ErrorWithoutRetryCancel, get a bribeLioMessageBox with IsYesNo left at its default.
            switch (displayOption)
            {
                case DisplayOption.ErrorWithRetryCancel:
                    alertMessageBox = new bribeLioAlertBox();
                    break;

                case DisplayOption.QuestionWithoutYesNo:
                    alertMessageBox = new bribeLioMessageBox();
                    alertMessageBox.IsYesNo = false;
                    break;

                case DisplayOption.InformationWithoutOK:
                    alertMessageBox = new bribeLioAlertBox();
                    break;

                case DisplayOption.QuestionWithYesNo:
                    alertMessageBox = new bribeLioMessageBox();
                    alertMessageBox.IsYesNo = true;
                    break;

                case DisplayOption.OkCancel:
                    alertMessageBox = new bribeLioYesNoCancelBox();
                    break;
                case DisplayOption.QuestionWithOkCancel:
                    alertMessageBox = new bribeLioRadioButtonMessageBox();
                    break;
                case DisplayOption.Custom:
                case DisplayOption.Information:
                default:
                    alertMessageBox = new bribeLioMessageBox();
                    break;
            }

            // Text over 100 characters goes through CreateMessage, which inserts line breaks.
            if (message.Length > 100)
            {
                alertMessageBox.MessageText = CreateMessage(message);
            }
            else
                alertMessageBox.MessageText = message;

            // The icon is chosen from the option alone, separately from the form class picked
            // above.
            alertMessageBox.MessageIcon = GetImageIcon(displayOption);

            // Only null selects the default caption; an empty string is applied as a blank
            // caption.
            if (messageBoxTitle != null)
            {
                alertMessageBox.Text = messageBoxTitle;
            }
            else
            {
                alertMessageBox.Text = GetMessageBoxTitle(displayOption);
                  
            }
            // ShowDialog blocks until the form closes, so the result read next is the one the user
            // chose.
            alertMessageBox.ShowDialog();
            // Whatever DialogResult the form set before closing is passed back to the caller, and
            // the closed dialog is released.
            DialogResult result = alertMessageBox.DialogResult;
            alertMessageBox.Dispose();
            return result;
        }

        private string CreateMessage(string message)
        {
            // The text is split on single spaces. Consecutive spaces produce empty words, and each
            // of those adds a space back, so the original spacing is kept, plus one trailing
            // space.
            string[] words = message.Split(" ".ToCharArray());
            String strMessage = null;
            int length = 150;
            for (int i = 0; i <= words.GetUpperBound(0); i++)
            {
                strMessage += words.GetValue(i) + " ";
                // The limit is checked against the whole accumulated string, earlier breaks
                // included, and grows by 150 after each break. A 120-character message passes the
                // 100 test but never exceeds 150, so it comes back unbroken. Once the text reaches
                // 152 characters, a "\n" is added and the next limit becomes 300.
                if (strMessage.Length > length)
                {
                    strMessage += "\n";
                    length += 150;
                }
            }
            return strMessage;
        }

        private Image GetImageIcon(DisplayOption displayOption)
        {
            // ErrorWithoutRetryCancel shows ERROR; InformationWithoutOK and QuestionWithYesNo show
            // exclam; all other options show INFORMATION.
            switch (displayOption)
            {
                case DisplayOption.ErrorWithoutRetryCancel:
                    return Resources.ERROR;
                case DisplayOption.Information:
                    return Resources.INFORMATION;
                case DisplayOption.InformationWithoutOK:
                    return Resources.exclam;
                case DisplayOption.QuestionWithYesNo:
                    return Resources.exclam;
                default:
                    return Resources.INFORMATION;
            }
        }

        private string GetMessageBoxTitle(DisplayOption displayOption)
        {
              // Only ErrorWithoutRetryCancel gets "Error"; every other option, listed or not, gets
              // "Information".
              switch (displayOption)
            {
                case DisplayOption.ErrorWithoutRetryCancel:
                    return "Error";
                case DisplayOption.Information:
                    return "Information";
                case DisplayOption.InformationWithoutOK:
                    return "Information";
                default:
                    return "Information";
            }
        }

        private string GetMessage(string messageID)
        {
            return bribeLioUtility.GetMessage(messageID);
        }
        #endregion

        #region IiLevelMessageBoxService Members


        public DialogResult ShowDialog(string messageID, bool isMessageId, DisplayOption displayOption)
        {
            // The isMessageId flag is not read, so the first argument is always looked up as a
            // message ID.
            return DisplayDialog(GetMessage(messageID), displayOption);
        }

        public DialogResult ShowDialog(string MessageID, DisplayOption displayOption, string messageBoxTitle)
        {
            Message messageObj = bribeLioUtility.GetMessageObject(MessageID);
            // A null or empty title is replaced by the Title of the message object found for this
            // ID.
            messageBoxTitle = string.IsNullOrEmpty(messageBoxTitle) ? messageObj.Title : messageBoxTitle;
            return DisplayDialog(MessageID, displayOption, messageBoxTitle);
        }

        public DialogResult ShowDialog(string MessageID, DisplayOption displayOption)
        {
            return DisplayDialog(MessageID, displayOption);
        }

        #endregion
    }
}
