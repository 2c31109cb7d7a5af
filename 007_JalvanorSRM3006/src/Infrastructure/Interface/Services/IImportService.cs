namespace Jalvanor.SRM3006.Infrastructure.Interface.Services
{
    /// <summary>
    /// Imports data into the library or configuration through a wizard.
    /// </summary>
    public interface IImportService
    {
        /// <summary>
        /// Shows the import wizard.
        /// </summary>
        /// <param name="projectManager">The project manager that holds library and configuration.</param>
        void ShowImportWizard(IProjectManagerService projectManager);
    }
}
