using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryServiceTable.Interfaces;

namespace Jalvanor.SRM3006.Configuration
{
    /// <summary>
    /// Inteface for service view
    /// </summary>
    public interface IServiceView : Jalvanor.SRM3006.Configuration.Views.IRegisterToolbarEvents
    {
        /// <summary>
        /// Shows the item.
        /// </summary>
        /// <param name="serviceTable">The service table.</param>
        void ShowItem(IServiceTable serviceTable);

        /// <summary>
        /// Sets the storage information.
        /// </summary>
        /// <param name="p">The p.</param>
        void SetStorageInformation(string p);

        /// <summary>
        /// Edits the entry point.
        /// </summary>
        void EditEntryPoint();

        /// <summary>
        /// Adds the new entry point.
        /// </summary>
        void AddNewEntryPoint();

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
    }
}
