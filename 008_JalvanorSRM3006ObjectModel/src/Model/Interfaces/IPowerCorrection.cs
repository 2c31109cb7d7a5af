/*
 * Whether power correction is on, together with its float correction factor.
 */
namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
	public interface IPowerCorrection
	{
		bool isCorrectionOn { get; }
		float CorrectionFactor { get; }
	}
}
