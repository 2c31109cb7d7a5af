/*
 * Contract for a view that shows one standard with general view-option settings, drops its dialog
 * minimum size, localizes and activates.
 */
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryStandard.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;

namespace Jalvanor.SRM3006.Configuration
{
    public interface IStandardDataViewOptionsView
    {
        void ShowItem(IStandard actualItem, ViewOptionsSettings settings);
        void DisableMinimumSize();
        void LocalizeView();
        void ActivateMe();
    }
}
