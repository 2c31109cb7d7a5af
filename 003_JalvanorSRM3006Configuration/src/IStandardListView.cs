/*
 * Contract for a list view that reports its currently selected standard.
 */
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryStandard.Interfaces;

namespace Jalvanor.SRM3006.Configuration
{
    public interface IStandardListView
    {
        IStandard GetSelectedStandard();
    }
}
