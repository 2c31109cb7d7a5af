/*
 * UMTS setup that adds Fcent, averaging method, display type, noise suppression and power
 * correction to ISetupCommon; unlike the LTE setup it has no Rbw.
 */
namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
    public interface ISetupUmts : ISetupCommon
    {
        IAveragingMethod AveragingMethod { get; }
        DisplayType DisplayType { get; }
        double Fcent { get; }
        INoiseSuppression NoiseSuppression { get; }
        IPowerCorrection PowerCorrection { get; }
    }
}
