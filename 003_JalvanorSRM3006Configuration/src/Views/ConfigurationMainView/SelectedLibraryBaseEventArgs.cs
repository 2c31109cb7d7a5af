/*
 * Carries two flags for event subscribers, telling whether a library and whether a configuration
 * is selected; both are fixed at construction, and the parameterless constructor reports neither
 * as selected.
 */
using System;

namespace Jalvanor.SRM3006.Configuration.Views.ConfigurationMainView
{
    public partial class ConfigurationMainView
    {
        /// <summary>
        /// Event argument which infotms if a library is selected
        /// </summary>
        public class SelectedLibraryBaseEventArgs : EventArgs
        {
            private readonly bool _isLibrarySelected;
            private readonly bool _isConfigurationSelected;

            public SelectedLibraryBaseEventArgs()
                : this(false, false)
            {
            }

            /// <summary>
            /// The order is library first and then configuration, so swapping the arguments
            /// silently swaps the two properties.
            /// </summary>
            public SelectedLibraryBaseEventArgs(bool isLibrary, bool isConfiguration)
            {
                _isLibrarySelected = isLibrary;
                _isConfigurationSelected = isConfiguration;
            }

            public bool IsConfigurationSelected { get { return _isConfigurationSelected; } }

            public bool IsLibrarySelected { get { return _isLibrarySelected; } }
        }
    }
}
