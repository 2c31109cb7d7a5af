/*
 * Contract for a view that shows one cable with general view-option settings, drops its dialog
 * minimum size, localizes and activates.
 */
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryCable.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;

namespace Jalvanor.SRM3006.Configuration
{
    public interface ICableDataViewOptionsView
    {
        void ShowItem(ICable actualItem, ViewOptionsSettings settings);
        void DisableMinimumSize();
        void LocalizeView();
        void ActivateMe();
    }
}
