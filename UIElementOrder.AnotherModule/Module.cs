using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.ObjectBuilder;

using UIElementOrder.Infrastructure.Interface;


namespace UIElementOrder.AnotherModule
{
    public class Module : ModuleInit
    {
        private WorkItem _rootWorkItem;

        // Constructor injection of services is preferred in this case
        // to ensure that a module's services are available to other modules
        // when they are initializing

        [InjectionConstructor]
        public Module([ServiceDependency] WorkItem rootWorkItem)
        {
            _rootWorkItem = rootWorkItem;
        }

        public override void Load()
        {
            // Base load runs first, before the controller is created.
            base.Load();

            // Instantiate the controller
            ControlledWorkItem<ModuleController> workItem = _rootWorkItem.WorkItems.AddNew<ControlledWorkItem<ModuleController>>();
            // The controlled work item is a child of the root work item, so its controller can
            // subscribe to events published through it.
            workItem.Controller.Run();
        }
    }
}
