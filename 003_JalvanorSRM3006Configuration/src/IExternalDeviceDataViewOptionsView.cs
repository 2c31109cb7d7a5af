/*
 * Contract for a view that shows one external device with general view-option settings, drops its
 * dialog minimum size, localizes and activates.
 */
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryExternalDevice.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;

namespace Jalvanor.SRM3006.Configuration
{
    public interface IExternalDeviceDataViewOptionsView
    {
        void ShowItem(IExternalDevice actualItem, ViewOptionsSettings settings);
        void DisableMinimumSize();
        void LocalizeView();
        void ActivateMe();
    }
}
