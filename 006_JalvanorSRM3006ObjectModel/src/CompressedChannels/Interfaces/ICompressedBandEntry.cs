/*
 * Describes one band of a compressed channel table by its uplink and downlink start frequencies, a
 * float channel index range with a step, bandwidth, spacing and a name.
 */
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.CompressedChannels.Interfaces
{
	public interface ICompressedBandEntry
	{
		double UplinkStartFrequencyInMHz { get; }

        double DownlinkStartFrequencyInMHz { get; }

        float ChannelStartIndex { get; }

        float ChannelStopIndex { get; }

        float StepChannelIncrement { get; }

        double BandWitdhInMHz { get; }

        double SpacingInMHz { get; }

        string Name { get; }

        bool IsBandFromTo { get; }

		/// <summary>
		/// Channel numbers are floats here, the same type as the band's index range and step.
		/// </summary>
		ICompressedChannelInformation GetChannelInformationForChannelNumber(float channelNumber);
	}
}
