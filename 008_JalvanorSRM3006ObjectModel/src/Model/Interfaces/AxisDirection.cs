namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
    /// <summary>
    /// value of the enumeration determines how the data are represented
    /// </summary>
	public enum AxisDirection
	{
		/// <summary>
		/// The numeric values pick how the data are represented.
		/// </summary>
		X = 0x00,
		Y = 0x01,
		Z = 0x02,
		/// <summary>
		/// Display the square root of x^2 + Y^2 + Z^2
		/// </summary>
		RSS = 0x03,
		Single = 0x04
	}
}
