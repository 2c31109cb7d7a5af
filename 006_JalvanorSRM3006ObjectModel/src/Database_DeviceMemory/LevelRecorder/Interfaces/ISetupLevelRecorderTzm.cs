/*
 * Setup of a LevelRecorder sub-measurement: the noise cap and Y data contracts plus the frequency
 * center, Rbw, Vbw with its on/off mode, and RmSavgTime. Every value here is read-only and is
 * changed through a Set method or its bool-returning TrySet counterpart.
 */
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer.Intefaces;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.LevelRecorder.Interfaces
{
    public interface ISetupLevelRecorderTzm : INoiseCapData, IYDataTzm, ITryParsePattern
    {
        double FrequencyCenter { get; }
        void SetFrequencyCenter(double fcent);
        bool TrySetFrequencyCenter(double fcent);

        double Rbw { get; }
        OnOff Vbwmode { get; }
        double Vbw { get; }
        void SetRbw(double rbw);
        bool TrySetRbw(double rbw);
        /// <summary>
        /// Vbwmode and Vbw change together in a single call.
        /// </summary>
        void SetVbw(OnOff mode, double vbw);
        bool TrySetVbw(OnOff mode, double vbw);
        
        double RmSavgTime { get; }
        void SetRmSavgTime(double rmSavgTime);
        bool TrySetRmSavgTime(double rmSavgTime);
    }
}
