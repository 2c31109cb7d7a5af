/*
 * Holds two trace markers, A and B, a delta marker built from both of them, and a reference to
 * whichever marker is active.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.ModelAdornments.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAdornments.Evaluation
{
	[Serializable]
	public class MarkerSetModel : IMarkerSetModel
	{

		#region private fields

		private TraceMarkerModel _markerA;
		private TraceMarkerModel _markerB;
		private DeltaMarkerModel _deltaMarker;
		private ITraceMarkerModel _activeMarker;

		#endregion


		#region constructor

		public MarkerSetModel()
		{
			// Both markers start with the same arguments except for the label, and both start on
			// the Max trace, so A and B begin on the same trace.
			_markerA = new TraceMarkerModel(new MarkerModel("A", -1, 0f, false), Model.Interfaces.TraceTypes.Max);
			_markerB = new TraceMarkerModel(new MarkerModel("B", -1, 0f, false), Model.Interfaces.TraceTypes.Max);
			// A is active at first; the setter accepts any ITraceMarkerModel, including one that
			// is not part of this set.
			_activeMarker = _markerA;
			_deltaMarker = new DeltaMarkerModel("Delta", _markerB, _markerA);
		}

		#endregion


		#region IMarkerSetModel Members

		public ITraceMarkerModel A
		{
			get { return _markerA; }
		}

		public ITraceMarkerModel B
		{
			get { return _markerB; }
		}

		public ITraceMarkerModel ActiveMarker
		{
			get
			{
				return _activeMarker;
			}
			set
			{
				_activeMarker = value;
			}
		}

		public IDeltaMarkerModel Delta
		{
			get { return _deltaMarker; }
		}

		/// <summary>
		/// True only when both markers are on and sit on different traces. With A and B both on the
		/// Max trace, as after construction, it is false.
		/// </summary>
		public bool AandBcoupled
		{
			get
			{
				return _markerA.IsOn && _markerB.IsOn && (_markerA.Trace != _markerB.Trace);
			}
		}
		#endregion
	}
}
