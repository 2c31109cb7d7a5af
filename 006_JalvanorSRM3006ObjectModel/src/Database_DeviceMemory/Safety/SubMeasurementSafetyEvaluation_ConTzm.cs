/*
 * Holds the settings and results of one condensed safety-evaluation sub-measurement. Averaging,
 * noise-cap and Y-axis settings live in three helper objects that validate their own input. Each
 * Try setter passes the values to its helper and, on rejection, copies the helper's error into
 * LastError. Each Set setter calls the Try setter and throws ArgumentException with that message.
 * Traces are held in a collection whose Parent points back at the owning instance, next to a list
 * of common values. Clone and Equals cover the same settings, trace collection and common values,
 * and Dispose releases the trace collection.
 */
using System;
using System.Collections.Generic;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer.Intefaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Safety.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Safety_Condensd;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Safety
{
	[Serializable]
	public class SubMeasurementSafetyEvaluation_ConTzm : SubMeasurementTzm, ISubMeasurementSafety_ConInternal
	{
		#region private fields

			/// <summary>
			/// Created in the constructor; its Parent is set to this instance there and to the copy
			/// in Clone.
			/// </summary>
			private ITraceCollectionSafety_ConTzm _traceCollection;
			/// <summary>
			/// Holds the value of IgnoringGaps.
			/// </summary>
			private bool _ignoringCaps;
			private RbwModes _rbwMode;
			/// <summary>
			/// Set only through SetRbw or TrySetRbw, which accept any value.
			/// </summary>
			private double _rbw;
			private AveragingMethodTzm _avgMethod;
			private NoiseCapData _noiseCapData;
			private YDataTzm _yData;
			private DisplayConditions _displayCondition;
			private DisplayType _displayType;

		    /// <summary>
		    /// Kept in the order values were added; Equals compares two lists position by position.
		    /// </summary>
		    private List<ITraceCommonSafety_ConValueTzm> _commonValues;

		#endregion

		/// <summary>
		/// Starts with an empty trace collection, default averaging, noise-cap and Y-axis helpers,
		/// and no common values; the collection's Parent is set to this instance straight away.
		/// </summary>
		public SubMeasurementSafetyEvaluation_ConTzm (IndexInfoTzm info, string deviceSerial) : base(info, deviceSerial)
		{
			_traceCollection				= new TraceCollectionSafety_ConTzm();
            _traceCollection.Parent = this;
			_avgMethod						= new AveragingMethodTzm();
			_noiseCapData					= new NoiseCapData();
			_yData							= new YDataTzm();

		    _commonValues = new List<ITraceCommonSafety_ConValueTzm>();
		}


		#region Measurement Configuration Getters Setters

			public AvgMethod AvgMethod
			{
				get
				{
					return _avgMethod.AvgMethod;
				}
			}

			public int TimeAvg
			{
				get
				{
					return _avgMethod.TimeAvg;
				}
			}

			public int NumberAverage
			{
				get
				{
					return _avgMethod.NumberAverage;
				}
			}

			/// <summary>
			/// Throws ArgumentException carrying the message that TrySetAveraging left in
			/// LastError.
			/// </summary>
			public void SetAveraging (AvgMethod method, int time, int number)
			{
				if(!TrySetAveraging(method, time, number))
				{
					throw new ArgumentException(LastError);
				}
			}

			/// <summary>
			/// The helper does the validation; LastError changes only when the helper rejects the
			/// values.
			/// </summary>
			public bool TrySetAveraging (AvgMethod method, int time, int number)
			{
				if (_avgMethod.TrySetAveraging(method, time, number))
				{
					return true;
				}

				LastError = _avgMethod.GetLastError();
				return false;
			}

			public int NoiseCapFactor
			{
				get
				{
					return _noiseCapData.NoiseCapFactor;
				}
			}

			public bool NoiseCap
			{
				get
				{
					return _noiseCapData.NoiseCap;
				}
			}

			/// <summary>
			/// Throws ArgumentException with the helper's error whenever TrySetNoiseCap returns
			/// false.
			/// </summary>
			public void SetNoiseCap(int factor, bool isNoiseCap)
			{
				if (!TrySetNoiseCap(factor, isNoiseCap))
				{
					throw new ArgumentException(LastError);
				}
			}

			public bool TrySetNoiseCap(int factor, bool isNoiseCap)
			{
				if (_noiseCapData.TrySetNoiseCap(factor, isNoiseCap))
				{
					return true;
				}
				
				LastError = _noiseCapData.GetLastError();
				return false;
			}

			public float Yref
			{
				get
				{
					return _yData.Yref;
				}
			}

			public float Yrange
			{
				get
				{
					return _yData.Yrange;
				}
			}

			/// <summary>
			/// Throws ArgumentException with the helper's error whenever TrySetYData returns false.
			/// </summary>
			public void SetYData (float yref, float yRange)
			{
				if (!TrySetYData(yref, yRange))
				{
					throw new ArgumentException(LastError);
				}
			}

			public bool TrySetYData (float yref, float yRange)
			{
				if (_yData.TrySetYData(yref, yRange))
				{
					return true;
				}
				
				LastError = _yData.GetLastError();
				return false;
			}

			public bool IgnoringGaps
			{
				get
				{
					return _ignoringCaps;
				}
				set
				{
					_ignoringCaps = value;
				}
			}

			public RbwModes RbwMode
			{
				get
				{
					return _rbwMode;
				}
				set
				{
					_rbwMode = value;
				}
			}
			/// <summary>
			/// Read-only here; Clone copies it through SetRbw.
			/// </summary>
			public double Rbw
			{
				get
				{
					return _rbw;
				}
			}

			public DisplayConditions DisplayCondition
			{
                get
                {
                    return _displayCondition;
                }
				set
				{
					_displayCondition = value;
				}
			}

			public DisplayType Display
			{
                get
                {
                    return _displayType;
                }
				set
				{
					_displayType = value;
				}
			}

		#endregion

		#region Container Getters Setters

			public ITraceCollectionSafety_ConTzm TraceCollection
			{
				get
				{
					return _traceCollection;
				}
			}

			/// <summary>
			/// Replaces the helper reference itself instead of copying values; Clone uses this to
			/// install its own copy.
			/// </summary>
			public AveragingMethodTzm AveragingMethod
			{
				get
				{
					return _avgMethod;
				}
				set
				{
					_avgMethod = value;
				}
			}

			public YDataTzm YData
			{
				get
				{
					return _yData;
				}
				set
				{
					_yData = value;
				}
			}

			public NoiseCapData NoiseCapData
			{
				get
				{
					return _noiseCapData;
				}
				set
				{
					_noiseCapData = value;
				}
			}


    #endregion

		public void SetRbw(double rbw)
		{
			if (!TrySetRbw(rbw))
			{
                throw new ArgumentException(LastError);
            }
		}

		/// <summary>
		/// Always returns true, so SetRbw never throws and LastError is left unchanged.
		/// </summary>
		public bool TrySetRbw(double rbw)
		{
		    _rbw = rbw;
		    return true;
		}


        /// <summary>
        /// Builds a blank instance that keeps this one's Info and device serial number.
        /// </summary>
        protected override ISubMeasurementTzm CreateNew()
        {
            return new SubMeasurementSafetyEvaluation_ConTzm(Info, DeviceSerialNumber);
        }

		/// <see cref="SubMeasurementTzm.ClearTraces"/>
		public override void ClearTraces()
		{
			_traceCollection.ClearTzm();
		}

        /// <summary>
        /// Compares only the averaging settings and ignores everything else.
        /// </summary>
        public bool Equals(IAveragingMethodTzm other)
        {
            return _avgMethod.Equals(other);
        }

		/// <see cref="SubMeasurementTzm.OwnMeasurementType"/>
		public override MeasurementTypeTzm OwnMeasurementType
		{
			get { return MeasurementTypeTzm.Safety_Condensed; }
		}

		#region IItemBase Members

		/// <summary>
		/// A result that does not implement the internal interface makes the as-cast yield null,
		/// and null is returned. Otherwise the trace collection, each common value and the three
		/// helper objects are cloned, so the copy shares none of them with this instance.
		/// </summary>
		public override object Clone()
		{
            // cast auf interface direkt notwendig
            ISubMeasurementSafety_ConInternal result = base.Clone() as ISubMeasurementSafety_ConInternal;
			if (null == result)
			{
				return result;
			}

			result.TraceCollection = _traceCollection.Clone() as ITraceCollectionSafety_ConTzm;
			// Points the copied collection at the clone.
			result.TraceCollection.Parent = result;

		    foreach (ITraceCommonSafety_ConValueTzm commonSafety_ConValue in CommonValues)
		    {
		        // AddCommonValue throws ArgumentException if a cloned value's cast comes out null.
		        result.AddCommonValue(commonSafety_ConValue.Clone() as ITraceCommonSafety_ConValueTzm);
		    }

			result.IgnoringGaps			= IgnoringGaps;
			result.RbwMode				= RbwMode;
			result.SetRbw(Rbw);
			result.DisplayCondition		= DisplayCondition;

			result.AveragingMethod		= AveragingMethod.Clone() as AveragingMethodTzm;
			result.NoiseCapData			= NoiseCapData.Clone() as NoiseCapData;
			result.YData				= YData.Clone() as YDataTzm;

			return result;
		}

		/// <see cref="Jalvanor.SRM3006.ObjectModel.Common.Interfaces.IItemBase.Equals(Jalvanor.SRM3006.ObjectModel.Common.Interfaces.IItemBase)"/>
		public override bool Equals(ISubMeasurementTzm other)
		{
			// Checks in order: the base comparison, the interface type, the plain settings, the
			// three helpers, the common values, and then the trace collection. It returns false at
			// the first difference.
			if (!base.Equals(other))
				return false;

			if (!(other is ISubMeasurementSafety_ConInternal))
				return false;

			ISubMeasurementSafety_ConInternal other_SubMeasurement = (ISubMeasurementSafety_ConInternal)other;

			if (other_SubMeasurement.IgnoringGaps != IgnoringGaps)
				return false;

			if (other_SubMeasurement.RbwMode != RbwMode)
				return false;

			if (other_SubMeasurement.Rbw != Rbw)
				return false;

			if (other_SubMeasurement.DisplayCondition != DisplayCondition)
				return false;

			// Do not check Display. It is only view type (bargraph or table)

			if (!other_SubMeasurement.AveragingMethod.Equals(AveragingMethod))
				return false;

			if (!other_SubMeasurement.NoiseCapData.Equals(NoiseCapData))
				return false;

			if (!other_SubMeasurement.YData.Equals(YData))
				return false;

		    // The count check comes first so that the loop below can index the other list at every
		    // position it reads here.
		    if (other_SubMeasurement.CommonValues.Count != CommonValues.Count)
		        return false;

		    for (int i = 0; i < CommonValues.Count; i++)
		    {
		        if (!CommonValues[i].Equals(other_SubMeasurement.CommonValues[i]))
		        {
		            return false;
		        }
		    }

			// The cast selects the generic collection overload of Equals.
			if (!other_SubMeasurement.TraceCollection.Equals((ITraceCollectionTzm<ITraceSafety_ConTzm, ITraceSafety_ConValueTzm>)TraceCollection))
				return false;

			return true;
		}

		#endregion

        /// <summary>
        /// Compares only the Y-axis settings.
        /// </summary>
        public bool Equals(IYDataTzm other)
        {
            return _yData.Equals(other);
        }

        #region ISubMeasurmentSafety_ConInternal Members
        /// <summary>
        /// The interface view adds a setter for TraceCollection that the public property lacks;
        /// Clone assigns through it.
        /// </summary>
        ITraceCollectionSafety_ConTzm ISubMeasurementSafety_ConInternal.TraceCollection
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
        #endregion

        /// <summary>
        /// The trace collection is disposed only on the first explicit dispose; the base call runs
        /// every time.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    _traceCollection.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        public void AddCommonValue(ITraceCommonSafety_ConValueTzm commonSafety_ConValue)
        {
            if (!TryAddCommonValue(commonSafety_ConValue))
            {
                throw new ArgumentException(LastError);
            }            
        }

        /// <summary>
        /// Null is rejected with the localized ID_NullItem text. Duplicates are not checked, so the
        /// same instance can be added twice.
        /// </summary>
        public bool TryAddCommonValue(ITraceCommonSafety_ConValueTzm commonSafety_ConValue)
        {
            if (commonSafety_ConValue == null)
            {
                LastError = LanguagePicker.Instance.GetValueForID("ID_NullItem");
                return false;
            }

            _commonValues.Add(commonSafety_ConValue);
            return true;
        }

        /// <summary>
        /// Returns the live list, so callers can add to it directly without the null check.
        /// </summary>
        public List<ITraceCommonSafety_ConValueTzm> CommonValues
        {
            get
            {
                return _commonValues;
            }
        }
    }
}
