/*
 * Fix kind reported by IGps.GpsFix, with _3D as 0 and _2D as 1; the leading underscore is there
 * because C# names cannot start with a digit.
 */
namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
	public enum GPSFixData
	{
		_3D = 0,
		_2D = 1
	}
}
