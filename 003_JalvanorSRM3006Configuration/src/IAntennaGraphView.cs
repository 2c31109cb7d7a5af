/*
 * Contract for a view that shows one antenna with antenna-specific view-option settings, and that
 * callers can activate and localize.
 */
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;

namespace Jalvanor.SRM3006.Configuration
{
    public interface IAntennaGraphView
    {
        void ShowItem(IAntenna actualItem, AntennaViewOptionsSettings viewOptionsSettings);
        void ActivateMe();
        void LocalizeView();
    }
}
