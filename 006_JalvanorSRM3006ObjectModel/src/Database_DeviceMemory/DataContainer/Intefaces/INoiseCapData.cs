/*
 * Pairs a noise cap on/off flag with an integer factor; both are written together by SetNoiseCap
 * or its bool-returning Try form.
 */
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer.Intefaces
{
	/// <summary>
	/// interface for noise cap data
	/// </summary>
	public interface INoiseCapData : ITryParsePattern
	{
		int NoiseCapFactor { get; }

		bool NoiseCap { get; }

		void SetNoiseCap(int factor, bool isNoiseCap);

		bool TrySetNoiseCap(int factor, bool isNoiseCap);
	}
}
