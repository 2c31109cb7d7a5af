/*
 * Holds the Yref and Yrange pair, which can be read separately but is set only together, through
 * SetYData or the bool-returning TrySetYData.
 */
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer.Intefaces
{
    public interface IYDataTzm : ITryParsePattern
    {
        float Yref { get; }
        float Yrange { get; }

        void SetYData(float yref, float yRange);

        bool TrySetYData(float yref, float yRange);
    }
}
