/*
 * Result of a channel lookup: a start and stop frequency in MHz and the channel's name.
 */
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.CompressedChannels.Interfaces
{
	public interface ICompressedChannelInformation
	{
		double StartFrequencyInMHz { get; }

		double StopFrequencaInMHz { get; }

		string ChannelName { get; }
	}
}
