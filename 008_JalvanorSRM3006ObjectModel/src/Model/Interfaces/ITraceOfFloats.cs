using System.Collections.Generic;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
	/// <summary>
	/// One trace type of a device-memory trace collection, read as a list of values.
	/// </summary>
	public interface ITraceOfFloats<Y, T, U> : IList<Y>
		where T :			ITraceBase<U>
		where U :			ITraceBaseValueGeneric<Y>, ITraceBaseValue
	{
		/// <summary>
		/// Value of the selected trace at the given row.
		/// </summary>
		new Y this[int aRowIndex] { get; set; }

		/// <summary>
		/// Number of values in the selected trace.
		/// </summary>
		new int Count { get; }

		new IEnumerator<Y> GetEnumerator();
	}
}
