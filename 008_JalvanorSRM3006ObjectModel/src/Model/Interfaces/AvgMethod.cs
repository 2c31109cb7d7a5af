/*
 * Chooses whether averaging runs over a sample count (Number, 0) or over time (Time, 1).
 */
namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
	public enum AvgMethod 
	{
		Number = 0,
		Time = 1
	};
}
