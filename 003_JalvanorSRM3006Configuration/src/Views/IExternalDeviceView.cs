/*
 * Contract for an external device view: shows one device and storage text, adds, edits or deletes
 * entry points, localizes, ends editing.
 */
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryExternalDevice.Interfaces;

namespace Jalvanor.SRM3006.Configuration.Views
{
    public interface IExternalDeviceView : IRegisterToolbarEvents
    {
        void ShowItem(IExternalDevice externalDevice);
        void SetStorageInformation(string p);
        void AddNewEntryPoint();
        void EditEntryPoint();
        void DeleteEntryPoint();
        void LocalizeView();
        void EndEditMode();
    }
}
