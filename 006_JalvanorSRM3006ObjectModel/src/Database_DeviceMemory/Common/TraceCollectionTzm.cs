/*
 * Keeps up to eight traces, at most one per trace type, together with a sweep counter, a sweep
 * time and an average progress value. Every add goes through TryAddTrace, which checks for null,
 * then for a duplicate type, then for the count limit, and stores a localized message in LastError
 * on failure; AddTrace turns that failure into an exception. Clone copies only the three scalar
 * values onto an instance that the subclass builds in CreateNew, so the subclass has to copy the
 * traces. Equals compares the scalars first and then the traces.
 */
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common
{
	using Jalvanor.SRM3006.ObjectModel.Common;
	using Jalvanor.SRM3006.ObjectModel.Miscellaneous;

	public abstract class TraceCollectionTzm<T, U> : ItemTryParseBase, ITraceCollectionTzm<T, U>
		where T : ITraceBase<U> where U : ITraceBaseValue
	{
		protected const int _maxTraces = 8;
		readonly IItemBaseWithRemoveCollection<T> _traces;
		uint _sweepCounter;
		long _sweepTime;
		long _averageProgress;
		bool _disposed;

		public uint SweepCounter
		{
			get { return _sweepCounter; }
			set { _sweepCounter = value; }
		}

		public long SweepTime
		{
			get { return _sweepTime; }
			set { _sweepTime = value; }
		}

		public long AverageProgress
		{
			get { return _averageProgress; }
			set { _averageProgress = value; }
		}

		protected TraceCollectionTzm()
		{
			// The collection gets this object as its parent as soon as it is created, so every
			// trace added later sits under this collection.
			_traces = new ItemBaseWithRemoveCollection<T>();
			_traces.Parent = this;
		}
        
		public IItemBaseCollection<T> Traces { get { return _traces; } }

		public virtual bool TryAddTrace(T trace)
		{
            // Null and duplicate checks run before the count check, so adding null to a full
            // collection reports the null error rather than the limit error.
            if (!CheckValidTraceForAdding(trace))
                return false;

            // With eight traces stored, a ninth is rejected even if its type is new. If the inner
            // collection's own TryAdd refuses the trace, that result is returned unchanged.
            if (_traces.Count >= _maxTraces)
            {
                LastError = LanguagePicker.Instance.GetValueForID("ID_MaxNumberOfTraceEntriesReached");
                return false;
            }             
			return _traces.TryAdd(trace);
		}

		public void AddTrace(T trace)
		{
			if (!TryAddTrace(trace))
				throw new System.ArgumentException(LastError);
		}

		/// <summary>
		/// This is a linear search that returns the first trace of the given type, or default(T) if
		/// none matches. Because TryAddTrace refuses duplicate types, at most one trace can match.
		/// </summary>
		public T GetTrace(TraceType traceType)
		{
			foreach (T trace in _traces)
				if (trace.Tracetype == traceType)
					return trace;

			return default(T);
		}

		public void ClearTzm()
		{
			_traces.ClearTzm();
		}

		private bool CheckValidTraceForAdding(T trace)
		{
			if (trace == null)
			{
				LastError = LanguagePicker.Instance.GetValueForID("ID_NullItem");
				return false;
			}

			// A non-null result from GetTrace means a trace of this type is already stored.
			if (GetTrace(trace.Tracetype) != null)
			{
				LastError = LanguagePicker.Instance.GetValueForID("ID_TraceTypeYetAvailableInCollection");
				return false;
			}
            
			return true;
		}

		protected abstract ITraceCollectionTzm<T, U> CreateNew();

		public virtual object Clone()
		{
			// The new instance starts with no traces.
			ITraceCollectionTzm<T, U> clone = CreateNew();
			clone.SweepCounter = SweepCounter;
			clone.SweepTime = SweepTime;
			clone.AverageProgress = AverageProgress;

			return clone;
		}

		/// <summary>
		/// Traces are compared pairwise by index, so the same traces in a different order are not
		/// equal.
		/// </summary>
		public virtual bool Equals(ITraceCollectionTzm<T, U> other)
		{
			if (other == null)
				return false;

			if (other.AverageProgress != AverageProgress)
				return false;

			if (other.SweepCounter != SweepCounter)
				return false;

			if (other.SweepTime != SweepTime)
				return false;

			// The count check runs first, so the indexed loop below never reads past the end of
			// other.Traces.
			if (other.Traces.Count != Traces.Count)
				return false;

			for (int i = 0; i < Traces.Count; i++)
				if (!Traces[i].Equals(other.Traces[i]))
					return false;

			return true;
		}

		public void Dispose()
		{
			Dispose(true);
		}

		protected virtual void Dispose(bool disposing)
		{

			// The guard makes a second Dispose call skip clearing the traces. _disposed is set
			// even when disposing is false.
			if (!_disposed)
			{
				if (disposing)
				{
					_traces.ClearTzm();
				}
			}

			_disposed = true;
		}
        
		public void SetMaxCapacity(int capacity)
		{
			// This limit is applied to the inner collection only. TryAddTrace still enforces
			// _maxTraces on its own.
			_traces.SetMaxCapacity(capacity);
		}
	}
}
