/*
 * Defines event topic names as string constants for publishing and subscribing between views and
 * services in the configuration module. Because the class derives from the infrastructure
 * EventTopicNames, the inherited topic names can also be reached through this type. The names
 * cover selection changes per category, showing views, view-option changes, category value
 * editing, library/configuration item operations, device transfer, import, and button enable
 * states. They are compile-time constants, so assemblies that reference them embed the literal
 * value. Changing a value therefore needs those assemblies rebuilt, or publisher and subscriber
 * will stop matching.
 */
namespace Jalvanor.SRM3006.Configuration.Constants
{
    /// <summary>
    /// Topics are matched by their string value. Within this class every value is distinct, so no
    /// two fields share a topic.
    /// </summary>
    public class EventTopicNames	:	Infrastructure.Interface.Constants.EventTopicNames
    {
        // Copy Methods used for transfer data out of the app
        public const string OnCopyToClipboard = "OnCopyToClipboard";
        
        /// Handlers for Services who have to react to Changes
        //  === antenna ===
        public const string OnAntennaSelectionChanged				= "OnAntennaSelectionChanged";
        //  === cable ===
        public const string OnCableSelectionChanged					= "OnCableSelectionChanged";
        //  === external device ===
        public const string OnExternalDeviceSelectionChanged		= "OnExternalDeviceSelectionChanged";
        /// <summary>
        /// This topic is separate from the external device selection topic above. Its string value
        /// differs from that one, so subscribers of one never receive the other.
        /// </summary>
        public const string OnExternalDeviceChanged                 = "OnExternalDeviceChanged";
        //  === standard ===
        public const string OnStandardSelectionChanged				= "OnStandardSelectionChanged";
        //  === setup ===
        public const string OnSetupSelectionChanged					= "OnSetupSelectionChanged";
        //  === measurement routine ===
        public const string OnMeasurementRoutineSelectionChanged    = "OnMeasurementRoutineSelectionChanged";
        // === service table ===
        public const string OnServiceSelectionChanged				= "OnServiceSelectionChanged";

		/// Handlers for older implementation of ViewController/ViewManager functionality with views as children
        // === common UI ===
        public const string OnShowAntenna							= "OnShowAntenna";
        /// <summary>
        /// Like the antenna entry above, each of these show topics has a value equal to its field
        /// name.
        /// </summary>
        public const string OnShowCable								= "OnShowCable";
        public const string OnShowExternalDevice					= "OnShowExternalDevice";
        public const string OnShowStandard							= "OnShowStandard";
		public const string OnShowSetup                             = "OnShowSetup";
        public const string OnShowMeasurementRoutine                = "OnShowMeasurementRoutine";
        public const string OnShowServiceTable                      = "OnShowServiceTable";

        /// <summary>
        /// These view-option topics exist for antenna, cable, external device, standard and service
        /// table. There are none here for setup or measurement routine.
        /// </summary>
        public const string OnAntennaDataViewOptionsChanged			= "OnAntennaDataViewOptionsChanged";
        public const string OnCableDataViewOptionsChanged			= "OnCableDataViewOptionsChanged";
        public const string OnExternalDeviceDataViewOptionsChanged	= "OnExternalDeviceDataViewOptionsChanged";
        /// <summary>
        /// Subscribers must use this exact string, including the letter 'e' after 'Standard'. A
        /// topic spelled without it would not match.
        /// </summary>
        public const string OnStandardeDataViewOptionsChanged		= "OnStandardeDataViewOptionsChanged";
        public const string OnServiceTableDataViewOptionsChanged	= "OnServiceTableDataViewOptionsChanged";

        /// <summary>
        /// These three topics cover adding, deleting and editing a category value.
        /// </summary>
        public const string OnAddCategoryValue						= "OnAddCategoryValue";
        public const string OnDeleteCategoryValue					= "OnDeleteCategoryValue";
        public const string OnEditCategoryValue						= "OnEditCategoryValue";

        /// <summary>
        /// These eight topics name operations that apply to either the library or the configuration
        /// side.
        /// </summary>
        public const string OnSelectItemInLibraryOrConfiguration  					= "OnSelectItemInLibraryOrConfiguration";
        public const string OnSelectAllInLibraryOrConfiguration  					= "OnSelectAllInLibraryOrConfiguration";
        public const string OnAddItemInLibraryOrConfiguration  						= "OnAddItemInLibraryOrConfiguration";
        public const string OnCreateNewUserStandardInLibraryOrConfiguration         = "OnCreateNewUserStandardInLibraryOrConfiguration";        
        public const string OnDeleteItemInLibraryOrConfiguration 					= "OnDeleteItemInLibraryOrConfiguration";
        public const string OnCutItemInLibraryOrConfiguration  						= "OnCutItemInLibraryOrConfiguration";
        public const string OnCopyItemInLibraryOrConfiguration  					= "OnCopyItemInLibraryOrConfiguration";
        public const string OnPasteItemInLibraryOrConfiguration  					= "OnPasteItemInLibraryOrConfiguration";

        /// <summary>
        /// This group holds two transfer directions plus a separate topic for the end of a transfer
        /// from the device.
        /// </summary>
        public const string OnTransferFromDevice                                    = "OnTransferFromDevice";
        public const string OnTransferFromDeviceFinished                            = "OnTransferFromDeviceFinished";
        public const string OnTransferToDevice                                      = "OnTransferToDevice";

        /// <summary>
        /// This is the only topic here that names the end of an import.
        /// </summary>
        public const string OnImportFinished                                        = "OnImportFinished";

        /// <summary>
        /// One topic covers copying in both directions, from library to configuration and back.
        /// </summary>
        public const string OnCopyItemFromLibraryToConfigurationEtViceVersa         = "OnCopyItemFromLibraryToConfigurationEtViceVersa";


        /// <summary>
        /// The topics from here on carry button and edit enable states rather than data changes.
        /// </summary>
        public const string EnableCategoryEdit                                      = "EnableCategoryEdit";
        public const string ShowCreateUserStandardBasedOnStandardButton             = "ShowCreateUserStandardBasedOnStandardButton";
        public const string EnableCategoryCreateUserStandardButton                  = "EnableCategoryCreateUserStandardButton";
        public const string EnableCategoryDeleteButton								= "EnableCategoryDeleteButton";
        public const string EnableCategoryEditButton								= "EnableCategoryEditButton";
        public const string EnableCategoryAddButton									= "EnableCategoryAddButton";
        public const string EnableCopyToClipboardButton                             = "EnableCopyToClipboardButton";

        /// <summary>
        /// The library select and select-all buttons have their own topics, apart from the library
        /// edit group below.
        /// </summary>
        public const string EnableLibrarySelectButton                               = "EnableLibrarySelectButton";
        public const string EnableLibrarySelectAllButton                            = "EnableLibrarySelectAllButton";

        /// <summary>
        /// This topic for the edit buttons as a group sits beside one topic per single edit button.
        /// </summary>
        public const string EnableLibraryEditButtons                                = "EnableLibraryEditButtons";
        public const string EnableLibraryEditAddButton                              = "EnableLibraryEditAddButton";
        public const string EnableLibraryEditDeleteButton                           = "EnableLibraryEditDeleteButton";
        public const string EnableLibraryEditCutButton                              = "EnableLibraryEditCutButton";
        public const string EnableLibraryEditCopyButton                             = "EnableLibraryEditCopyButton";
        /// <summary>
        /// The value lacks the 'e' of the field name. Code that publishes or subscribes by raw
        /// string must use 'EnableLibraryEditPastButton'.
        /// </summary>
        public const string EnableLibraryEditPasteButton                            = "EnableLibraryEditPastButton";
        /// <summary>
        /// The value ends in 'ListView' while the field name does not. Raw-string matching must use
        /// the full value.
        /// </summary>
        public const string OnFocusConfigurationOrLibrary                           = "OnFocusConfigurationOrLibraryListView";
        public const string OnSelectionConfigurationItem                            = "OnSelectionConfigurationItem";
        public const string OnSelectionLibraryItem                                  = "OnSelectionLibraryItem";

        /// <summary>
        /// This topic signals that the active category changed.
        /// </summary>
        public const string OnActiveCategoryChanged                                 = "OnActiveCategoryChanged";
        /// <summary>
        /// This topic is distinct from OnServiceSelectionChanged, so a subscriber to one does not
        /// receive the other.
        /// </summary>
        public const string OnServiceSelectionChangedForTeeChart                    = "OnServiceSelectionChangedForTeeChart";
        /// <summary>
        /// Configuration and library each have their own save-path expand topic.
        /// </summary>
        public const string OnConfigurationSavePathExpandChanged                    = "OnConfigurationSavePathExpandChanged";
        public const string OnLibrarySavePathExpandChanged                          = "OnLibrarySavePathExpandChanged";
	}
}
