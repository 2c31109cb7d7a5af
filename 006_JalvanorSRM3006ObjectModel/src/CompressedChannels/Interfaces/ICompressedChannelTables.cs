/*
 * Enumerable set of channel tables found by name; its lookup takes a table name plus a channel
 * number, so callers need not fetch the table first.
 */
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using System.Collections.Generic;

namespace Jalvanor.SRM3006.ObjectModel.CompressedChannels.Interfaces
{
	public interface ICompressedChannelTables : IEnumerable<ICompressedChannelTable>
	{
		void AddChannelTable(ICompressedChannelTable table);

		int Count { get; }

		ICompressedChannelInformation GetChannelInformationForChannel(string tableName, float channelNumber);

		ICompressedChannelTable GetTableByName(string tableName);
	}
}
