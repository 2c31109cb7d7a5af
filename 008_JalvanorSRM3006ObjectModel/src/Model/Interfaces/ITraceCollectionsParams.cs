/*
 * Base params that the scope and spectrum spectrogram collection params extend: MaxNoOfLines and
 * NoOfCollections.
 */
namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
	public interface ITraceCollectionsParams
	{
		long MaxNoOfLines { get; }
		short NoOfCollections { get; }
	}
}
