/*
 * Declares the service contracts the shell and modules use: configuration, message dialogs,
 * authorization, service registration, input validation, progress bars and the loading screen,
 * exception handling, named events and workspace lookup. Only the contracts are declared here, and
 * callers reach the implementations through the work item's services. StatusChangedEventArgs is
 * the one concrete type: it carries the status that the progress bar service's StatusChanged event
 * reports.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.SmartParts;
using MimeRia.Infrastructure.Interface.Constants;

namespace MimeRia.Infrastructure.Interface.Services
{
    /// <summary>Gives the sections of the configuration settings.</summary>
    public interface IiLevelConfigService
    {
        /// <summary>
        /// Returns the whole settings object at once, while GetValue reads a single setting by key.
        /// </summary>
        bribeLioConfigSettings GetConfig();
        string GetValue(string key);
        void LoadConfig();
        /// <summary>The section named after T, as an object.</summary>
        object GetConfig<T>();
        object GetConfig(string typeName);
    }

    /// <summary>Shows message dialogs, by message ID or by text.</summary>
    public interface IiLevelMessageBoxService
    {
        /// <summary>
        /// Each overload takes a message ID rather than the text itself, and the added parameters
        /// let the caller set placeholder text, a range message, the display option and the dialog
        /// title.
        /// </summary>
        DialogResult ShowDialogForMessageId(string messageID);
        DialogResult ShowDialogForMessageId(string messageID, string placeHolderString);
        DialogResult ShowDialogForMessageId(string messageID, string placeHolderString, string rangeMessage, DisplayOption displayOption, string messageTitle);
        DialogResult ShowDialogForMessageId(string messageID, string placeHolderString, DisplayOption displayOption, string messageTitle);
        DialogResult ShowDialogForMessageId(string messageID, DisplayOption displayOption, string MessageBoxTitle);
        DialogResult ShowDialogForMessageId(string messageID, DisplayOption displayOption);
        DialogResult ShowDialogForMessageId(string messageID, string placeHolderString, DisplayOption displayOption);
        DialogResult ShowDialog(string message);
        /// <summary>
        /// isMessageId tells whether the first argument is a message ID or the text to show.
        /// </summary>
        DialogResult ShowDialog(string messageID, bool isMessageId, DisplayOption displayOption);
        DialogResult ShowDialog(string MessageID, DisplayOption displayOption, string messageBoxTitle);
        DialogResult ShowDialog(string MessageID, DisplayOption displayOption);
    }

    /// <summary>Checks the signed-in user's policy and applies it to modules and controls.</summary>
    public interface IiLevelAuthorizationService
    {
        /// <summary>
        /// The control is passed as object, so any kind of control object can be given, together
        /// with the attribute name the policy is looked up by.
        /// </summary>
        void ApplyPolicyToControl(object cntrlObj, string attributeName);
        bool RefreshPolicy();
        /// <summary>
        /// Takes the module's assembly, so a decision can be made for each module as it loads.
        /// </summary>
        bool IsModuleAuthorised(Assembly moduleAssm);
        bool IsControlAuthorized(string controlName);
        bool ApplyUserPolicy(object obj);
        bool IsOperationAuthorized(string attributeName);
        bool HasBasicPermission();
    }

    /// <summary>Registers the services listed in the configuration.</summary>
    public interface IiLevelRegisterService
    {
        bool UnRegisterService(string interfaceType);
        bool RegisterAllServices(string moduleName);
        bool RegisterAllServices();
        /// <summary>
        /// Service and interface are given as type names in strings, not as Type objects; the third
        /// overload also names the work item to register in.
        /// </summary>
        bool RegisterService(string serviceType, string interfaceType);
        bool RegisterService(string serviceType, string interfaceType, string workItemId);
    }

    /// <summary>Validates input against the configured rules and shows the rule's message on failure.</summary>
    public interface IiLevelValidationService
    {
        bool Validate(object validationObject, ValidationType validationType, string appendMessage);
        bool Validate(object validationCntrl, string validationId, string appendMessage);
        bool Validate(string validationText, ValidationType validationType, string appendMessage);
        /// <summary>
        /// The out parameter gives the caller the DialogResult of the message shown when validation
        /// fails.
        /// </summary>
        bool Validate(string input, string validationID, string appendMessage, out DialogResult dialogResult);
        bool Validate(string input, string validationID, string appendMessage);
    }

    /// <summary>Progress bars run with background work, and the loading screen.</summary>
    public interface IiLevelProgressBarService
    {
        /// <summary>
        /// Raised with a StatusChangedEventArgs that carries the bar's status.
        /// </summary>
        event EventHandler<StatusChangedEventArgs> StatusChanged;

        /// <summary>
        /// The returned Guid identifies the bar in every later Start, Update and
        /// GetPercentageCompleted call; the handler is the background work the bar runs with.
        /// </summary>
        Guid GetProgressBar(DoWorkEventHandler handler);
        Guid GetProgressBar(int initialValue, DoWorkEventHandler handler);
        void StartProgressBar(Guid guid);
        void StartProgressBar(Guid guid, string title, string status);
        void StartProgressBar(Guid guid, string title);
        void UpdateProgressbar(int percentageCompleted, Guid guid);
        void UpdateProgressbar(int percentageCompleted, Guid guid, string status, string title);
        void UpdateProgressbar(int percentageCompleted, Guid guid, string status);
        void UpdateProgressbar(Guid guid, string title, string status);
        void UpdateProgressbar(Guid guid, string status);
        int GetPercentageCompleted(Guid guid);
        /// <summary>
        /// bribeLioWorkItem keeps this Guid as LoadingScreenId and passes it to
        /// UpdateLoadingScreen, treating Guid.Empty as no screen.
        /// </summary>
        Guid LaunchLoadingScreen();
        void CloseLoadingScreen(Guid guid);
        void UpdateLoadingScreen(Guid guid, string status);
    }

    /// <summary>The status a progress bar reports.</summary>
    public class StatusChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Set only in the constructor and readonly, so the status cannot change after the event is
        /// raised.
        /// </summary>
        private readonly ProgressBarStatus status;

        public StatusChangedEventArgs(ProgressBarStatus status)
        {
            this.status = status;
        }

        public ProgressBarStatus Status
        {
            get { return status; }
        }
    }

    /// <summary>Shows and logs exceptions.</summary>
    public interface IExceptionHandlingService
    {
        void HandleException(Exception ex);
    }

    /// <summary>Calls handlers subscribed by event name.</summary>
    public interface IEventBrokerService
    {
        void Publish(string eventName);
        void Subscribe(string eventName, Delegate handler);
        void Fire(string eventName, object obj);
    }

    /// <summary>Finds the workspace showing a smart part.</summary>
    public interface IWorkspaceLocatorService
    {
        IWorkspace FindContainingWorkspace(WorkItem workItem, object smartPart);
    }
}
