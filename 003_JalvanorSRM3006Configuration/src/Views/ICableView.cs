/*
 * Contract for a cable view: shows one cable and storage text, adds, edits or deletes entry
 * points, localizes, ends editing.
 */
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryCable.Interfaces;

namespace Jalvanor.SRM3006.Configuration.Views
{
    public interface ICableView : IRegisterToolbarEvents
    {
        void ShowItem(ICable cable);
        void SetStorageInformation(string p);
        void AddNewEntryPoint();

        void EditEntryPoint();

        void DeleteEntryPoint();

        void LocalizeView();

        void EndEditMode();
    }
}
