/*
 * Registers this module's work: on Load it adds a new ControlledWorkItem of ModuleController as a
 * child of the injected root WorkItem, then calls Run on that item's controller.
 */
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.ObjectBuilder;
using Jalvanor.SRM3006.Infrastructure.Interface;

namespace Jalvanor.SRM3006.Extras
{
    public class Module : ModuleInit
    {
        private WorkItem _rootWorkItem;
        [InjectionConstructor]
        public Module([ServiceDependency] WorkItem rootWorkItem)
        {
            _rootWorkItem = rootWorkItem;
        }
        public override void Load()
        {
            base.Load();

            ControlledWorkItem<ModuleController> wi;
            wi = _rootWorkItem.WorkItems.AddNew<ControlledWorkItem<ModuleController>>();
            wi.Controller.Run();
        }
    }
}
