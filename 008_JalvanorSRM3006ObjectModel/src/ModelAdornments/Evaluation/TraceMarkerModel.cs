/*
 * Extends MarkerModel with the trace a marker belongs to and a MarkerState saying how its position
 * was obtained. The constructor copies name, position and on-state from another marker and starts
 * in LockedToTrace. SetAsPeak, Set and SetInterpolated then move it between OnPeak, LockedToTrace
 * and Interpolated, each writing the inherited position fields directly. State has no setter, so
 * these methods and the constructor are the only places it changes.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.ModelAdornments.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
using Jalvanor.SRM3006.ObjectModel;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAdornments.Evaluation
{
    [Serializable]
    public class TraceMarkerModel : MarkerModel, ITraceMarkerModel
    {
        #region Fields

        private MarkerState _state;
        private TraceTypes _trace;

        #endregion

        #region Constructor
        public TraceMarkerModel(IMarkerModel aMarker, TraceTypes aTrace)
            : base(aMarker.Name, aMarker.X, aMarker.Y, aMarker.IsOn)
        {
            _trace = aTrace;
            _state = MarkerState.LockedToTrace;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Reads and writes the inherited _isOn field directly, with no further logic.
        /// </summary>
        public override bool IsOn
        {
            get
            {
                return _isOn;
            }
            set
            {
                _isOn = value;
            }
        }

        public virtual bool NoiseFlag
        {
            get
            {
                return _noiseFlag;
            }
            set
            {
                _noiseFlag = value;
            }
        }

        public TraceTypes Trace
        {
            get
            {
                return _trace;
            }
            set
            {
                _trace = value;
            }
        }

        /// <summary>
        /// State of the marker model.
        /// </summary>
        public virtual MarkerState State
        {
            get
            {
                return _state;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Always switches the marker on, whatever aMarker.IsOn says, and copies its position and
        /// the given trace and noise flag.
        /// </summary>
        public void SetAsPeak(IMarkerModel aMarker, TraceTypes aTraceType, bool aNoiseFlag)
        {
            _isOn = true;
            _state = MarkerState.OnPeak;
            _trace = aTraceType;
            _x = aMarker.X;
            _y = aMarker.Y;
            _noiseFlag = aNoiseFlag;
        }

        /// <summary>
        /// Unlike SetAsPeak, the on-state is taken from aMarker, and the state goes back to
        /// LockedToTrace.
        /// </summary>
        public void Set(IMarkerModel aMarker, TraceTypes aTraceType, bool aNoiseFlag)
        {
            _isOn = aMarker.IsOn;
            _state = MarkerState.LockedToTrace;
            _trace = aTraceType;
            _x = aMarker.X;
            _y = aMarker.Y;
            _noiseFlag = aNoiseFlag;
        }

        /// <summary>
        /// Changes only the state and position, leaving the on-state and trace as they were.
        /// </summary>
        public void SetInterpolated(double aX, float aY, bool aNoiseFlag)
        {
            _state = MarkerState.Interpolated;
            _x = aX;
            _y = aY;
        }
        #endregion
    }

}
