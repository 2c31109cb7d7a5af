/*
 * Contract for a view that shows one standard, alone or with standard-specific view-option
 * settings, and that can be activated and localized.
 */
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryStandard.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;

namespace Jalvanor.SRM3006.Configuration
{
    public interface IStandardGraphView
    {
        void ShowItem(IStandard actualItem);
        void ShowItem(IStandard actualItem, StandardViewOptionsSettings settings);
        void ActivateMe();
        void LocalizeView();
    }
}
