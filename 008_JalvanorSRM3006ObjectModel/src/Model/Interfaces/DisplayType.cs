namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
	/// <summary>
	/// Scan and External exist only for internal use and are not meant for display.
	/// </summary>
	public enum DisplayType
	{
		/// <summary>
		/// show measurement result in form of a table
		/// </summary>
		Table,
		/// <summary>
		/// show measurement result in form of a graphical diagram
		/// </summary>
		Bargraph,
		/// <summary>
		/// show only a single measurement value
		/// </summary>
		Value,
		/// <summary>
		/// for internal use by the DataRecorder only, not intended to be shown
		/// </summary>
		Scan,
		/// <summary>
		/// for the measurement using external device, not intended to be shown
		/// </summary>
		External
	}
}
