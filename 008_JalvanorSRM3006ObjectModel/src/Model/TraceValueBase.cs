/*
 * Holds one trace point value of type V, set once by the constructor, and leaves cloning and typed
 * equality to subclasses.
 */
using System;

using Jalvanor.SRM3006.ObjectModel.Common;

namespace Jalvanor.SRM3006.ObjectModel.Model
{
	/// <summary>
	/// basic implementation of such classes representing the value of a single trace point
	/// </summary>
	/// <typeparam name="V"></typeparam>
	[Serializable]
	public abstract class TraceValueBase<V> : ItemTryParseBase, Interfaces.ITraceValueBase<V>
	{

		#region protected field

		protected readonly V _traceValue;

		#endregion


		#region implemented abstract members

		protected abstract Interfaces.ITraceValueBase<V> CreateClone();

		public abstract bool Equals(Interfaces.ITraceValueBase<V> other);

		#endregion


		#region constructor

		/// <summary>
		/// Leaves the value at default(V), for example 0 for numeric types or null for reference
		/// types.
		/// </summary>
		public TraceValueBase()
		{
		}

		public TraceValueBase(V aTraceValue)
		{
			_traceValue = aTraceValue;
		}

		#endregion


		#region ITraceValueBase Members

		public V TraceValue
		{
			get { return _traceValue; }
		}

		/// <summary>
		/// Returns whatever the subclass's CreateClone produces, typed as object.
		/// </summary>
		public object Clone()
		{
			Interfaces.ITraceValueBase<V> result = CreateClone();

			return result;
		}

		#endregion

	}
}
