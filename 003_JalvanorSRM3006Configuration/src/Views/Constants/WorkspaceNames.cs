namespace Jalvanor.SRM3006.Configuration.Views.Constants
{
    /// <summary>
    /// Unique IDs of workspaces
    /// </summary>
    public class WorkspaceNames : Jalvanor.SRM3006.Infrastructure.Interface.Constants.WorkspaceNames
    {
        /// <summary>
        /// ID of the shell's workspace that holds the main view of the module
        /// </summary>
        public const string LayoutWorkspace = "LayoutWorkspace";

        /// <summary>
        /// ID of main area workspace
        /// </summary>
        public const string ConfigurationWorkspace = "ConfigurationWorkspace";

        /// <summary>
        /// ID of library left library selection window workspace
        /// </summary>
        public const string LibraryWorkspace = "LibraryWorkspace";

        /// <summary>
        /// ID of library configuration main window workspace
        /// </summary>
        public const string ConfigurationMainWorkspace = "ConfigurationMainWorkspace";

        /// <summary>
        /// ID of library graph main window workspace
        /// </summary>
        public const string GraphMainWorkspace = "GraphMainWorkspace";

        /// <summary>
        /// ID of library view options main window workspace
        /// </summary>
        public const string DataViewOptionsMainWorkspace = "DataViewOptionsMainWorkspace";
    }
}
