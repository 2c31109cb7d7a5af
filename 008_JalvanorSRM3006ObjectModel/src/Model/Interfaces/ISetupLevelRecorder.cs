/*
 * Level recorder setup that adds Fcent, Rbw, Vbw with its mode, RmsAvgTime and noise suppression
 * to ISetupCommon.
 */
namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
    public interface ISetupLevelRecorder : ISetupCommon
    {
        double Fcent { get; }
        INoiseSuppression NoiseSuppression { get; }
        double Rbw { get; }
        double RmsAvgTime { get; }
        double Vbw { get; }
        VbwMode VbwMode { get; }
    }
}
