using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using System;
using System.Collections.Generic;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces
{
	/// <summary>
	/// interface defines a trace base, a series of values only
	/// </summary>
	public interface ITraceBaseGeneric<Y, U> where U : ITraceBaseValueGeneric<Y>
	{
		/// <summary>
		/// Values of one trace, with U as the value type.
		/// </summary>
		List<U> TraceValues { get; }
	}

	/// <summary>
	/// interface defines a trace base, a series of values only
	/// </summary>
	public interface ITraceBaseValueGeneric<Y>
	{
		Y TraceBaseValue { get; }
	}

	/// <summary>
	/// interface defines a trace base, a series of values only
	/// </summary>
	public interface ITraceBase<U> : IItemBase, ITryParsePattern, ICloneable, IMaxCapacity, IEquatable<ITraceBase<U>>, ITraceBaseGeneric<float, U> where U : ITraceBaseValue
	{
		/// <summary>
		/// Trace kind. A trace collection uses it to find traces through GetTrace.
		/// </summary>
		TraceType Tracetype { get; }

		bool Overdriven { get; }

		/// <summary>
		/// Declared again here with the same type as in ITraceBaseGeneric, so this member hides the
		/// inherited one.
		/// </summary>
		List<U> TraceValues { get; }

		void AddValues(IEnumerable<U> values);

		bool TryAddValues(IEnumerable<U> values);

		/// <summary>
		/// Adds one value; the bool result reports whether it was taken, and the interface also
		/// carries IMaxCapacity.
		/// </summary>
		bool TryAddValue(U value);
	}
}
