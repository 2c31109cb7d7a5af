/*
 * Holds one safety sub-measurement: a safety trace collection with this object as its parent, and
 * averaging, noise-cap and Y-axis settings kept in separate helper objects. The Try setters pass
 * validation to those helpers and copy the helper's error into this object's LastError, and the
 * plain setters throw ArgumentException with that text. Clone deep-copies the trace collection and
 * the helpers and gives the copied traces the clone as their parent. Equals checks the base data,
 * the scalar settings, the helpers and finally the traces. Dispose disposes the trace collection
 * before the base cleanup.
 */
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer.Intefaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Safety.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using System;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Safety
{
	[Serializable]
	public class SubMeasurementSafetyEvaluationTzm : SubMeasurementTzm, ISubMeasurementSafetyInternal
	{
		ITraceCollectionSafetyTzm _traceCollection;
		bool _ignoringCaps;
		RbwModes _rbwMode;
		double _rbw;
		AveragingMethodTzm _avgMethod;
		NoiseCapData _noiseCapData;
		YDataTzm _yData;
		DisplayConditions _displayCondition;
		DisplayType _displayType;

		public SubMeasurementSafetyEvaluationTzm(IndexInfoTzm info, string deviceSerial)
			: base(info, deviceSerial)
		{
			// The trace collection gets this sub-measurement as its parent right away.
			_traceCollection = new TraceCollectionSafetyTzm();
			_traceCollection.Parent = this;
			_avgMethod = new AveragingMethodTzm();
			_noiseCapData = new NoiseCapData();
			_yData = new YDataTzm();
		}

		/// <summary>
		/// These read-only values come from whichever averaging object is currently assigned,
		/// including one set through AveragingMethod.
		/// </summary>
		public AvgMethod AvgMethod { get { return _avgMethod.AvgMethod; } }

		public int TimeAvg { get { return _avgMethod.TimeAvg; } }

		public int NumberAverage { get { return _avgMethod.NumberAverage; } }

		public void SetAveraging(AvgMethod method, int time, int number)
		{
			if (!TrySetAveraging(method, time, number))
				throw new ArgumentException(LastError);
		}

		public bool TrySetAveraging(AvgMethod method, int time, int number)
		{
			if (_avgMethod.TrySetAveraging(method, time, number))
				return true;

			// The helper's error is copied here so that callers only need to read LastError on
			// this object.
			LastError = _avgMethod.GetLastError();
			return false;
		}

		public int NoiseCapFactor { get { return _noiseCapData.NoiseCapFactor; } }

		public bool NoiseCap { get { return _noiseCapData.NoiseCap; } }

		public void SetNoiseCap(int factor, bool isNoiseCap)
		{
			if (!TrySetNoiseCap(factor, isNoiseCap))
				throw new ArgumentException(LastError);
		}

		public bool TrySetNoiseCap(int factor, bool isNoiseCap)
		{
			if (_noiseCapData.TrySetNoiseCap(factor, isNoiseCap))
				return true;
			
			LastError = _noiseCapData.GetLastError();
			return false;
		}

		public float Yref { get { return _yData.Yref; } }

		public float Yrange { get { return _yData.Yrange; } }

		public void SetYData(float yref, float yRange)
		{
			if (!TrySetYData(yref, yRange))
				throw new ArgumentException(LastError);
		}

		public bool TrySetYData(float yref, float yRange)
		{
			if (_yData.TrySetYData(yref, yRange))
				return true;

			LastError = _yData.GetLastError();
			return false;
		}

		public bool IgnoringGaps
		{
			get { return _ignoringCaps; }
			set { _ignoringCaps = value; }
		}

		public RbwModes RbwMode
		{
			get { return _rbwMode; }
			set { _rbwMode = value; }
		}

		public double Rbw
		{ 
			get { return _rbw; }
		}

		public DisplayConditions DisplayCondition
		{
			get { return _displayCondition; }
			set { _displayCondition = value; }
		}
       
		public DisplayType Display
		{
			get { return _displayType; }
			set { _displayType = value; }
		}
        
		public ITraceCollectionSafetyTzm TraceCollection { get { return _traceCollection; } }
        
		/// <summary>
		/// Assigning a new helper object here replaces the one that the forwarding properties above
		/// read from.
		/// </summary>
		public AveragingMethodTzm AveragingMethod
		{
			get { return _avgMethod; }
			set { _avgMethod = value; }
		}
        
		public YDataTzm YData
		{
			get { return _yData; }
			set { _yData = value; }
		}

		public NoiseCapData NoiseCapData
		{
			get { return _noiseCapData; }
			set { _noiseCapData = value; }
		}

		public void SetRbw(double rbw)
		{
			if (!TrySetRbw(rbw))
				throw new ArgumentException(LastError);
		}

		/// <summary>
		/// Any value is accepted and true is always returned, so SetRbw never throws.
		/// </summary>
		public bool TrySetRbw(double rbw)
		{
			_rbw = rbw;
			return true;
		}

		protected override ISubMeasurementTzm CreateNew()
		{
			// The new instance has the same index info and device serial, but fresh helpers and an
			// empty trace collection.
			return new SubMeasurementSafetyEvaluationTzm(Info, DeviceSerialNumber);
		}

		public override void ClearTraces()
		{
			_traceCollection.ClearTzm();
		}

		public bool Equals(IAveragingMethodTzm other)
		{
			return _avgMethod.Equals(other);
		}
        
		public override MeasurementTypeTzm OwnMeasurementType { get { return MeasurementTypeTzm.Safety; } }

		public override object Clone()
		{
			ISubMeasurementSafetyInternal clone = base.Clone() as ISubMeasurementSafetyInternal;

			if (clone == null)
				return clone;

			// The clone gets its own copy of the trace collection, and that copy is given the
			// clone as its parent, so the copied traces do not point back to this object.
			ITraceCollectionSafetyTzm cloneTraces = _traceCollection.Clone() as ITraceCollectionSafetyTzm;
			SubMeasurementSafetyEvaluationTzm cloneParent = clone as SubMeasurementSafetyEvaluationTzm;
			if (cloneTraces != null && cloneParent != null)
				cloneTraces.Parent = cloneParent;
			// The public TraceCollection property has no setter, so the collection is assigned
			// through the explicit interface property.
			clone.TraceCollection = cloneTraces;
			clone.IgnoringGaps = IgnoringGaps;
			clone.RbwMode = RbwMode;
			clone.SetRbw(Rbw);
			clone.DisplayCondition = DisplayCondition;
			// Each helper is cloned so that changing a setting on the clone leaves this object's
			// helpers untouched.
			clone.AveragingMethod = AveragingMethod.Clone() as AveragingMethodTzm;
			clone.NoiseCapData = NoiseCapData.Clone() as NoiseCapData;
			clone.YData = YData.Clone() as YDataTzm;

			return clone;
		}

		public override bool Equals(ISubMeasurementTzm other)
		{
			if (!base.Equals(other))
				return false;

			// An object that matches in the base data but is not a safety sub-measurement counts
			// as unequal.
			ISubMeasurementSafetyInternal safetySubM = other as ISubMeasurementSafetyInternal;

			if (safetySubM == null)
				return false;

			if (safetySubM.IgnoringGaps != IgnoringGaps)
				return false;

			if (safetySubM.RbwMode != RbwMode)
				return false;

			if (safetySubM.Rbw != Rbw)
				return false;

			if (safetySubM.DisplayCondition != DisplayCondition)
				return false;

			if (!safetySubM.AveragingMethod.Equals(AveragingMethod))
				return false;

			if (!safetySubM.NoiseCapData.Equals(NoiseCapData))
				return false;

			if (!safetySubM.YData.Equals(YData))
				return false;

			// The trace comparison, which walks every trace, runs last, after the cheaper checks.
			if (!safetySubM.TraceCollection.Equals(TraceCollection))
				return false;

			return true;
		}

		public bool Equals(IYDataTzm other)
		{
			return _yData.Equals(other);
		}

		ITraceCollectionSafetyTzm ISubMeasurementSafetyInternal.TraceCollection
		{
			get
			{
				return _traceCollection;
			}
			set
			{
				_traceCollection = value;
			}
		}

		protected override void Dispose(bool disposing)
		{
			// The trace collection is disposed only on an explicit dispose and only once.
			// base.Dispose is called in every case.
			if (!_disposed)
			{
				if (disposing)
				{
					_traceCollection.Dispose();
				}
			}

			base.Dispose(disposing);
		}
	}
}
