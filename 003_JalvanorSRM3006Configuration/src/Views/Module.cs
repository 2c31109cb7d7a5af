using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.ObjectBuilder;
using Microsoft.Practices.CompositeUI.Configuration;
using Microsoft.Practices.CompositeUI.Services;
using Jalvanor.SRM3006.Infrastructure.Interface.Services;
using Jalvanor.SRM3006.Infrastructure.Interface;

namespace Jalvanor.SRM3006.Configuration.Views
{
    /// <summary>
    /// This class is the entry point for the configuration module.
    /// IMPORTANT: The application configuration must contain the related entries.
    /// </summary>
    public class Module : ModuleInit
    {
        /// <summary>
        /// Constructor of the module class. Only the root work item is needed
        /// here which is inject by the Dependency Injection mechanism.
        /// </summary>
        /// <param name="rootWorkItem">The main work item of the application.</param>
        [InjectionConstructor()]
        public Module([ServiceDependency()] WorkItem rootWorkItem)
        {
            this._rootWorkItem = rootWorkItem;
        }	// Module

        /// <summary>
        /// Implement the load method of the ModuleInit class.
        /// </summary>
        public override void Load()
        {
            // The authentication service is fetched as required, and the cast to
            // IActiveSRMSoftware assumes the registered service also implements that interface;
            // otherwise an InvalidCastException is thrown.
            base.Load();

            // Get the Service-Layer for get information if it is the expert or the user mode.
            IAuthenticationService authServ = (IAuthenticationService)this._rootWorkItem.Services.Get(typeof(Microsoft.Practices.CompositeUI.Services.IAuthenticationService), true);

            // Get the service-layer with all service collection which are necessary for the software.
            IActiveSRMSoftware appServ = (IActiveSRMSoftware)authServ;

            // Create a new root work item and run it immediately.
            // The controlled work item creates the related object needed
            // from systematic reasons.
            ControlledWorkItem<ModuleController> relevanceController = this._rootWorkItem.WorkItems.AddNew<ControlledWorkItem<ModuleController>>();
            relevanceController.Controller.Run();
        }	// Load

        /// <summary>
        /// The root work item of the application.
        /// </summary>
        private WorkItem _rootWorkItem;

    }	// Module
}	// Jalvanor.SRM3006.Configuration.Views
