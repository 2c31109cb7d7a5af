/*
 * Holds a float correction factor and a flag that turns the correction on; both are written
 * together by SetCorrectionFactor or its bool-returning Try form.
 */
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer.Intefaces
{
    /// <summary>
	/// UMTS power correction container
	/// </summary>
	public interface IPowerCorrection : ITryParsePattern
	{
		float CorrectionFactor { get; }

		bool isCorrectionOn { get; }

		bool TrySetCorrectionFactor(float factor, bool enableCorrection);

		void SetCorrectionFactor(float factor, bool enableCorrection);
	}
}
