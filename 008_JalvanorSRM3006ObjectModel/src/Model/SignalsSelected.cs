using System.Collections.Generic;

namespace Jalvanor.SRM3006.ObjectModel.Model
{
	/// <summary>
	/// Class to hold selcted cell information
	/// </summary>
	public class SignalsSelected : List<Interfaces.SignalTypes>, Interfaces.ISignalsSelected
	{
	} // SignalsSelected
} // namespace
