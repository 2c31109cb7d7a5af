/*
 * Contract for a measurement routine view: shows one routine and storage text, edits, adds or
 * deletes entry points, localizes, ends editing.
 */
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryMeasurementRoutine.Interfaces;

namespace Jalvanor.SRM3006.Configuration.Views
{
    public interface IMeasurementView : IRegisterToolbarEvents
    {
        void ShowItem(IMeasurementRoutine measurementRoutine);
        void SetStorageInformation(string p);
        void EditEntryPoint();
        void AddNewEntryPoint();
        void DeleteEntryPoint();
        void LocalizeView();

        void EndEditMode();
    }
}
