/*
 * Position source reported by IGps.GpsQuality, with GPS as 0 and DGPS as 1.
 */
namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
	public enum GPSQuality
	{
		GPS = 0,
		DGPS = 1
	}
}
