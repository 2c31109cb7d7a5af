/*
 * Safety setup that extends ISetupCommon with averaging method, display type, resolution, noise
 * suppression, Rbw and its mode; ISubMeasurementSafetyCon reuses it.
 */
namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
    public interface ISetupSafety : ISetupCommon
    {
        IAveragingMethod AveragingMethod { get; }
        DisplayType DisplayType { get; }
        MeasurementResolution MeasurementResolution { get; }
        INoiseSuppression NoiseSuppression { get; }
        double Rbw { get; }
        RbwMode RbwMode { get; }
    }
}
