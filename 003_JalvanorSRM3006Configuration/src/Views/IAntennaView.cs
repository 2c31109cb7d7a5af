using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.AntennaFactorConverter.Interfaces;

namespace Jalvanor.SRM3006.Configuration.Views
{
    /// <summary>
    /// Editor view for one antenna, driven by the shared toolbar through the registered toolbar
    /// events.
    /// </summary>
    public interface IAntennaView : IRegisterToolbarEvents
    {
        /// <summary>
        /// Shows the antenna, with its factor values displayed in the given antenna factor unit.
        /// </summary>
        void ShowItem(IAntenna antenna,  IUnitAntennaFactor shownAntUnit);

        /// <summary>
        /// Adjusts the view.
        /// </summary>
        void AdjustView();

        /// <summary>
        /// Sets the storage information.
        /// </summary>
        /// <param name="storageName">Name of the storage.</param>
        void SetStorageInformation(string storageName);

        /// <summary>
        /// Adds the new entry point.
        /// </summary>
        void AddNewEntryPoint();

        /// <summary>
        /// Edits the entry point.
        /// </summary>
        void EditEntryPoint();

        /// <summary>
        /// Deletes the entry point.
        /// </summary>
        void DeleteEntryPoint();

        /// <summary>
        /// Localizes the view.
        /// </summary>
        void LocalizeView();

        /// <summary>
        /// Leaves table editing mode, so that the view can be switched or closed while no cell is
        /// being edited.
        /// </summary>
        void EndEditMode();
        /// <summary>
        /// Updates the editable state of the view for the item currently shown.
        /// </summary>
        void checkEditable();
    }
}
