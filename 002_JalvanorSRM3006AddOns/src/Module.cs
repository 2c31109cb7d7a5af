using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.Services;

using Microsoft.Practices.ObjectBuilder;
using Jalvanor.SRM3006.Infrastructure.Interface;
using Jalvanor.SRM3006.Infrastructure.Interface.Services;

namespace Jalvanor.SRM3006.AddOns
{
    public class Module : ModuleInit
    {
        private WorkItem _rootWorkItem;

        /// <summary>
        /// Initializes a new instance of the <see cref="Module"/> class.
        /// </summary>
        /// <param name="rootWorkItem">The root WorkItem created by the shell.</param>
        [InjectionConstructor]
        public Module([ServiceDependency] WorkItem rootWorkItem)
        {
            _rootWorkItem = rootWorkItem;
        }

        /// <summary>
        /// When the Module gets loaded (after the Module object is constructed), own stuff is added to the shell.
        /// </summary>
        public override void Load()
        {
            base.Load();
            // Throws if no authentication service is registered, since the lookup demands the
            // service.
            IAuthenticationService myauth = (IAuthenticationService)_rootWorkItem.Services.Get(typeof(IAuthenticationService), true);
            // The cast throws unless the authentication service also implements
            // IActiveSRMSoftware.
            IActiveSRMSoftware myAppDescriptor = (IActiveSRMSoftware)myauth;

            // The controller runs inside its own child WorkItem of the root, so its views and
            // subscriptions live there.
            ControlledWorkItem<ModuleController> controlledWorkItem = _rootWorkItem.WorkItems.AddNew<ControlledWorkItem<ModuleController>>();
            controlledWorkItem.Controller.Run();

        }
    }
}
