using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using System;
using System.Collections.Generic;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces
{
	/// <summary>
	/// interface defines a collection of collections of traces
	/// </summary>
	public interface ITraceCollectionTzm<T, U>: IItemBase, ITryParsePattern, ICloneable, IEquatable<ITraceCollectionTzm<T, U>>, IDisposable, IMaxCapacity where T : ITraceBase<U> where U : ITraceBaseValue
	{
		/// <summary>
		/// Sweep count, sweep time and averaging progress belong to the whole collection, not to a
		/// single trace.
		/// </summary>
		uint SweepCounter { get; set; }

		long SweepTime { get; set; }

		long AverageProgress { get; set; }

		IItemBaseCollection<T> Traces { get; }

		bool TryAddTrace(T trace);

		void AddTrace(T trace);

		/// <summary>
		/// Looks up a trace by its kind.
		/// </summary>
		T GetTrace(TraceType traceType);

		/// <summary>
		/// Removes all traces.
		/// </summary>
		void ClearTzm();
	}

	/// <summary>
	/// interface defines a collection of collections of traces
	/// </summary>
	public interface ITraceCollectionsTzm<T, U>: IList<ITraceCollectionTzm<T, U>> where T : ITraceBase<U> where U : ITraceBaseValue
	{
		/// <summary>
		/// Collection count held as a short.
		/// </summary>
		short NoOfCollections { get; set; }
	}
}
