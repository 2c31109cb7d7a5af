namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
	/// <summary>
	/// NONE is zero, so an unset field reads as the error value.
	/// </summary>
	public enum AntennaPolarization
	{
		NONE        = 0,	// error value
		HORIZONTAL  = 1,	// horizontal polarization
		VERTICAL    = 2		// vertical polarization
	}
}
