/*
 * Setup of an Lte sub-measurement. It combines the averaging method, noise cap and power
 * correction contracts with CellSync and CpLength, which can be set directly, and with frequency
 * center and Rbw, which change only through Set or TrySet methods.
 */
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer.Intefaces;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Lte.Interfaces
{
    public interface ISetupLteTzm : IAveragingMethodTzm, INoiseCapData, IPowerCorrection, ITryParsePattern
    {
        CellSync CellSync { get; set; }
        CpLength CpLength { get; set; }

        double FrequencyCenter { get; }
        void SetFrequencyCenter(double fcent);
        bool TrySetFrequencyCenter(double fcent);
        double Rbw { get; }
        void SetRbw(double rbw);
        bool TrySetRbw(double rbw);
    }
}
