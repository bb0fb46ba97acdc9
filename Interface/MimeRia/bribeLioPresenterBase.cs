using System;
using Microsoft.Practices.CompositeUI;

namespace MimeRia.Infrastructure.Interface
{
    /// <summary>Base of the presenters: holds the view and the work item the presenter is built in.</summary>
    public abstract class bribeLioPresenterBase<TView> : IDisposable
    {
        public TView View { get; set; }

        [ServiceDependency]
        public bribeLioWorkItem bribeLioWorkItem { get; set; }

        /// <summary>Called once the view is ready.</summary>
        public virtual void OnViewReady()
        {
        }

        public virtual void Dispose()
        {
        }
    }
}
