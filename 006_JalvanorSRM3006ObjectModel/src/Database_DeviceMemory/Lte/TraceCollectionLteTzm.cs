using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Lte.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Lte
{
	/// <summary>
	/// Class definition of a LTE trace collection. Number of traces cannot exceed 55.
	/// </summary>
	public class TraceCollectionLteTzm : TraceCollectionTzm<ITraceLteTzm, ITraceLteValueTzm>, ITraceCollectionLteInternal, ITraceCollectionLteTzm
	{
		/// <summary>
		/// <key>TraceCollection</key>
		/// <type>integer</type>
		/// <unit>traces</unit>
		/// <value>up to 55 traces for LTE</value>
		/// </summary>
		private const int _maxTraces = 55;

		/// <summary>
		/// standard constructor
		/// </summary>
		public TraceCollectionLteTzm() : base() { }

		/// <summary>
		/// The limit of 55 is exposed here, but this class does not check it when traces are added.
		/// </summary>
		public int MaxTraces
		{
			get { return _maxTraces; }
		}

		/// <summary>
		/// Creates new Trace collection
		/// </summary>
		/// <returns>new collection element</returns>
		protected override ITraceCollectionTzm<ITraceLteTzm, ITraceLteValueTzm> CreateNew()
		{
			return new TraceCollectionLteTzm();
		}

		/// <summary>
		/// clones the object
		/// </summary>
		/// <returns>Object of same type and value</returns>
		public override object Clone()
		{
			// base.Clone() builds the collection through CreateNew. The traces are then cloned one
			// by one, so the copy shares no trace objects with the original.
			var collectionClone = base.Clone() as ITraceCollectionLteInternal;
			if (collectionClone == null)
			{
				return collectionClone;
			}

			//deep copy
            
			foreach (ITraceLteTzm trace in this.Traces)
			{
				var newTrace = trace.Clone() as ITraceLteTzm;
				if (newTrace == null)
				{
					// If any trace fails to clone, the whole clone result is null, and traces
					// already added are discarded.
					return null;
				}
				collectionClone.AddTrace(newTrace);
			}

			return collectionClone;
		}

		/// <summary>
		/// comparison to other object value and type. Overriden to allow checkig of inherited members
		/// </summary>
		/// <param name="other">object to comare to</param>
		/// <returns>true if they are same value and type</returns>
		public override bool Equals(ITraceCollectionTzm<ITraceLteTzm, ITraceLteValueTzm> other)
		{
			if (!base.Equals(other))
			{
				return false;
			}
            // All collection data is compared in the base class. This only adds the check that the
            // other collection is an LTE collection.
            var otherLte = other as ITraceCollectionLteInternal;
			if (otherLte == null)
			{
				return false;
			}
			//nothing to check --> all entrys part of the base class
			return true;
		}
	}
}
