using System;
using System.Windows.Forms;
using Jalvanor.SRM3006.ObjectModel.PM.Interfaces;

namespace Jalvanor.SRM3006.Infrastructure.Interface.Services
{
    /// <summary>
    /// The project manager as a service: the loaded library and configuration and the current user
    /// (from <see cref="IProjectManager"/>), their file operations with dialogs, and events around
    /// them.
    /// </summary>
    public interface IProjectManagerService : IProjectManager
    {
        #region Events

        /// <summary>Raised when a new configuration was created.</summary>
        event EventHandler OnNewConfiguration;
        /// <summary>Raised when a new library was created.</summary>
        event EventHandler OnNewLibray;
        /// <summary>Raised before a new configuration is created.</summary>
        event EventHandler OnBeforeNewConfiguration;
        /// <summary>Raised before a new library is created.</summary>
        event EventHandler OnBeforeNewLibray;
        /// <summary>Raised after a new configuration was created.</summary>
        event EventHandler OnAfterNewConfiguration;
        /// <summary>Raised after a new library was created.</summary>
        event EventHandler OnAfterNewLibray;
        /// <summary>Raised before a configuration is opened.</summary>
        event EventHandler OnBeforeOpenConfiguration;
        /// <summary>Raised before a library is opened.</summary>
        event EventHandler OnBeforeOpenLibray;
        /// <summary>Raised after a configuration was opened.</summary>
        event EventHandler OnAfterOpenConfiguration;
        /// <summary>Raised after a library was opened.</summary>
        event EventHandler OnAfterOpenLibray;
        /// <summary>Raised after the configuration was saved under a new name.</summary>
        event EventHandler OnAfterSaveAsConfiguration;
        /// <summary>Raised after the library was saved under a new name.</summary>
        event EventHandler OnAfterSaveAsLibrary;

        #endregion

        #region Methods

        /// <summary>Creates a new configuration.</summary>
        void NewConfiguration();
        /// <summary>Creates a new library.</summary>
        void NewLibrary();
        /// <summary>Opens a configuration chosen in a file dialog.</summary>
        void LoadConfiguration();
        /// <summary>Opens a library chosen in a file dialog.</summary>
        void LoadLibrary();
        /// <summary>Saves the configuration.</summary>
        void SaveConfiguration();
        /// <summary>Saves the library.</summary>
        void SaveLibrary();
        /// <summary>Saves the configuration under a name chosen in a file dialog.</summary>
        void SaveAsConfiguration();
        /// <summary>Saves the library under a name chosen in a file dialog.</summary>
        void SaveAsLibrary();

        /// <summary>
        /// Asks whether the changed configuration is to be saved (and saves it on Yes).
        /// </summary>
        /// <returns>The answer.</returns>
        DialogResult CheckConfigurationShouldBeSaved();

        /// <summary>
        /// Shows a save-as dialog.
        /// </summary>
        /// <returns>The chosen path, or an empty string.</returns>
        string ShowSaveAsDialog(string initialDirectory, string initialFileName, string filter, string title, string defaultFileExtension, OpenSaveType osType, bool overwritePrompt);

        #endregion
    }
}
