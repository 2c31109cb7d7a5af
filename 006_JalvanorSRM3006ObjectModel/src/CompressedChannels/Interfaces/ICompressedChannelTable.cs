/*
 * A named list of band entries that can be enumerated and indexed, grows one entry at a time, and
 * offers a channel lookup over the whole table.
 */
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using System.Collections.Generic;

namespace Jalvanor.SRM3006.ObjectModel.CompressedChannels.Interfaces
{
	public interface ICompressedChannelTable: IEnumerable<ICompressedBandEntry>
	{
		string Name { get; }

		void AddBandEntry(ICompressedBandEntry bandEntry);

		ICompressedChannelInformation GetChannelInformationForChannel(float channelNumber);

		int Count { get; }

		ICompressedBandEntry this[int index] {get;}
	}
}
