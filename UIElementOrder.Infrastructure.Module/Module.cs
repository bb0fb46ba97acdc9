/*
 * When the module loads, it creates a child work item under the injected root work item, whose
 * controller is a ModuleController, and calls the controller's Run method so it starts reacting to
 * menu extension events.
 */
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.ObjectBuilder;
using UIElementOrder.Infrastructure.Interface;

namespace UIElementOrder.Infrastructure.Module
{
    public class Module : ModuleInit
    {
        WorkItem _rootWorkItem;
        [InjectionConstructor]
        public Module([ServiceDependency] WorkItem rootWorkItem)
        {
            _rootWorkItem = rootWorkItem;
        }

        public override void Load()
        {
            base.Load();
            ControlledWorkItem<ModuleController> mainWorkItem = _rootWorkItem.WorkItems.AddNew<ControlledWorkItem<ModuleController>>();
            mainWorkItem.Controller.Run();
        }
    }
}
