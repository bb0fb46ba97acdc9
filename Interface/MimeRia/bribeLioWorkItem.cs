using System;
using Microsoft.Practices.CompositeUI;
using MimeRia.Infrastructure.Interface.Services;

namespace MimeRia.Infrastructure.Interface
{
    /// <summary>
    /// The shell's root work item: gives its main services by interface and passes status texts
    /// to the loading screen.
    /// </summary>
    public class bribeLioWorkItem : WorkItem
    {
        public IiLevelConfigService ConfigService
        {
            get { return Services.Get<IiLevelConfigService>(); }
        }

        public IiLevelAuthorizationService AuthZService
        {
            get { return Services.Get<IiLevelAuthorizationService>(); }
        }

        public IExceptionHandlingService ExceptionService
        {
            get { return Services.Get<IExceptionHandlingService>(); }
        }

        /// <summary>The loading screen launched by the progress bar service; empty when none.</summary>
        public Guid LoadingScreenId { get; set; }

        /// <summary>Whether a top-most window is on screen.</summary>
        public bool TopMostDisplayed { get; set; }

        /// <summary>Shows the status on the loading screen, if there is one.</summary>
        public void UpdateStatusOnLoadingScreen(string status)
        {
            IiLevelProgressBarService progressBarService = Services.Get<IiLevelProgressBarService>();
            if (progressBarService != null && LoadingScreenId != Guid.Empty)
                progressBarService.UpdateLoadingScreen(LoadingScreenId, status);
        }
    }
}
