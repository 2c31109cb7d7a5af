/*
 * Declares the scope setup contract. Centre frequency, RBW and VBW are read-only properties
 * changed only through paired Set and TrySet methods. The contract is combined with the Y-axis
 * data, trigger data and try-parse contracts.
 */
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer.Intefaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Scope.Interfaces
{
    public interface ISetupScopeTzm : IYDataTzm, ITriggerData, ITryParsePattern
    {
        double FrequencyCenter
        {
            get;
        }
        void SetFrequencyCenter(double fcent);
        bool TrySetFrequencyCenter(double fcent);

        double Rbw
        {
            get;
        }
        OnOff Vbwmode
        {
            get;
        }
        double Vbw
        {
            get;
        }

        void SetRbw(double rbw);
        bool TrySetRbw(double rbw);

        /// <summary>
        /// The VBW mode and value are set together in one call.
        /// </summary>
        void SetVbw(OnOff mode, double vbw);
        bool TrySetVbw(OnOff mode, double vbw);
    }
}
