/*
 * State reported by IGps.GpsFlag: No (0), Actual (1) or Frozen (2).
 */
namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
	public enum GPSFlag
	{
		No = 0,
		Actual = 1,
		Frozen = 2
	}
}
