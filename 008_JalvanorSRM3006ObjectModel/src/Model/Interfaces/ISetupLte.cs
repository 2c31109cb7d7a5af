/*
 * LTE setup on top of ISetupCommon; besides read-only Fcent, Rbw, averaging, noise suppression and
 * power correction, it lets callers set CellSync and CpLength.
 */
namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
    public interface ISetupLte : ISetupCommon
    {
        IAveragingMethod AveragingMethod { get; }
        CellSync CellSync { get; set; }
        CpLength CpLength { get; set; }
        double Fcent { get; }
        INoiseSuppression NoiseSuppression { get; }
        IPowerCorrection PowerCorrection { get; }
        double Rbw { get; }
    }
}
