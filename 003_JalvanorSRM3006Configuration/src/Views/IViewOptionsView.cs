/*
 * Contract for a view that takes any long-named item with view-option settings, either to show it
 * or to activate that option.
 */
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;

namespace Jalvanor.SRM3006.Configuration.Views
{
    public interface IViewOptionsView 
    {
        void ShowItem(IItemLongNameBase actualItem, ViewOptionsSettings settings);

        void ActivateViewOption(IItemLongNameBase actualItem, ViewOptionsSettings settings);
    }
}
