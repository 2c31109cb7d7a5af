/*
 * Spectrum setup that adds Fmin, Fmax, Rbw, Vbw with its mode, and an averaging method to
 * ISetupCommon.
 */
namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
    public interface ISetupSpectrum : ISetupCommon
    {
        IAveragingMethod AveragingMethod { get; }
        double Fmax { get; }
        double Fmin { get; }
        double Rbw { get; }
        double Vbw { get; }
        VbwMode VbwMode { get; }
	}
}
