using Microsoft.Practices.CompositeUI;

namespace UIElementOrder.Infrastructure.Interface
{
    /// <summary>
    /// Base of a module's controller; its work item is injected when the controlled work item builds it.
    /// </summary>
    public abstract class WorkItemController
    {
        [ServiceDependency]
        public WorkItem WorkItem { get; set; }

        public virtual void Run()
        {
        }
    }

    /// <summary>
    /// A work item that creates and builds its controller once it is added to its parent.
    /// </summary>
    public class ControlledWorkItem<TController> : WorkItem
    {
        public TController Controller { get; private set; }

        protected override void OnInitialized()
        {
            base.OnInitialized();
            Controller = Items.AddNew<TController>();
        }
    }

    /// <summary>
    /// Event arguments that carry one value.
    /// </summary>
    public class EventArgs<T> : System.EventArgs
    {
        public EventArgs(T data)
        {
            Data = data;
        }

        public T Data { get; private set; }
    }
}
