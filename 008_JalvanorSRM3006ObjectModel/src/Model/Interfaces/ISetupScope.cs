/*
 * Scope setup that adds Fcent, Rbw, Vbw with its mode, and trigger data to ISetupCommon;
 * ISetupScopeSgram and ISetupIQAnalyzer build on it.
 */
namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
    public interface ISetupScope : ISetupCommon
    {
        double Fcent { get; }
        double Rbw { get; }
        double Vbw { get; }
        VbwMode VbwMode { get; }
        ITriggerData TriggerData { get; }
    }
}
