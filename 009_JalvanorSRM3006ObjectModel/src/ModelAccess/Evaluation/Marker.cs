/*
 * Adapts marker models for outside use. Marker forwards the name, position and on-state of a
 * wrapped IMarkerModel. TraceMarker lets callers change the on-state, noise flag and trace, and
 * place the marker on a peak, on a trace or at an interpolated point. Each of these writes to the
 * model only when something would actually change, and then invokes Changed with the marker's name
 * plus a suffix saying what happened. DeltaMarker is a read-only view of a delta marker model: its
 * IsOn setter does nothing.
 */
using Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces;
using Jalvanor.SRM3006.ObjectModel.ModelAdornments.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAccess.Evaluation
{
    public class Marker : IMarker, IMarkerModel
    {
        #region fields

        protected double _x;
        protected float _y;
        protected bool _isOn;
        protected string _name;
        protected bool _noiseFlag;

        /// <summary>
        /// Every member reads through this reference. TraceMarker casts it to ITraceMarkerModel,
        /// which works because its constructor hands the base an ITraceMarkerModel.
        /// </summary>
        protected IMarkerModel _markerModel;

        #endregion

        #region construction and initialization

        /// <summary>
        /// Standard constructor.
        /// </summary>
        /// <param name="aMarkerModel">Internal self-contained marker.</param>
        public Marker(IMarkerModel aMarkerModel)
        {
            _markerModel = aMarkerModel;
        }

        #endregion

        #region IMarlerModel

        public string Name
        {
            get { return _markerModel.Name; }
        }

        public virtual double X
        {
            get { return _markerModel.X; }
        }

        public virtual float Y
        {
            get { return _markerModel.Y; }
        }

        public virtual bool IsOn
        {
            get { return _markerModel.IsOn; }
            set { _markerModel.IsOn = value; }
        }

        #endregion
    }

    public class TraceMarker : Marker, ITraceMarker, ITraceMarkerModel
    {
        #region fields

        /// <summary>
        /// A public delegate field rather than an event, so callers assign or combine handlers
        /// directly. It is null until one is set, and every raiser below checks for that.
        /// </summary>
        public ModelChangeHandler Changed;

        #endregion

        #region construction and initialization

        /// <summary>
        /// Standard constructor.
        /// </summary>
        /// <param name="aTraceMarkerModel">Internal self-contained marker.</param>
        public TraceMarker(ITraceMarkerModel aTraceMarkerModel)
            : base(aTraceMarkerModel)
        {
            // The name is captured once here, and all notification texts use this copy; for a
            // marker named "M1" a switch-off reports "M1.OnOff".
            _name = aTraceMarkerModel.Name;
        }

        #endregion

        #region Model-bezogene Daten änderbar machen

        public override bool IsOn
        {
            get { return _markerModel.IsOn; }
            set
            {
                // Assigning the value the model already has does nothing: no write and no
                // notification.
                if (_markerModel.IsOn != value)
                {
                    _markerModel.IsOn = value;
                    if (Changed != null) Changed(_name + ".OnOff");
                }
            }
        }

        public virtual bool NoiseFlag
        {
            get { return ((ITraceMarkerModel)_markerModel).NoiseFlag; }
            set
            {
                if (((ITraceMarkerModel)_markerModel).NoiseFlag != value)
                {
                    ((ITraceMarkerModel)_markerModel).NoiseFlag = value;
                    if (Changed != null) Changed(_name + ".NoiseFlag");
                }
            }
        }

        public TraceTypes Trace
        {
            get { return ((ITraceMarkerModel)_markerModel).Trace; }
            set
            {
                if (((ITraceMarkerModel)_markerModel).Trace != value)
                {
                    ((ITraceMarkerModel)_markerModel).Trace = value;
                    if (Changed != null) Changed(_name + ".Trace");
                }
            }
        }

        public virtual MarkerState State
        {
            get { return ((ITraceMarkerModel)_markerModel).State; }
        }

        #endregion

        #region methods

        public void SetAsPeak(
            IMarkerModel aMarker,
            TraceTypes aTraceType,
            bool aNoiseFlag)
        {
            ITraceMarkerModel ownMarker = (ITraceMarkerModel)_markerModel;
            // The call is skipped only when the marker is already on, already on a peak, and at
            // the same X and Y with the same trace and noise flag. If it is switched off, or any
            // one of these differs, the peak is applied again and ".ToPeak" is reported.
            if (
                (ownMarker.State != MarkerState.OnPeak)
                || (!ownMarker.IsOn)
                || (ownMarker.X != aMarker.X)
                || (ownMarker.Y != aMarker.Y)
                || (ownMarker.Trace != aTraceType)
                || (ownMarker.NoiseFlag != aNoiseFlag)
                )
            {
                ownMarker.SetAsPeak(aMarker, aTraceType, aNoiseFlag);
                if (Changed != null) Changed(_name + ".ToPeak");
            }
        }

        public void Set(
            IMarkerModel aMarker,
            TraceTypes aTraceType,
            bool aNoiseFlag)
        {
            ITraceMarkerModel ownMarker = (ITraceMarkerModel)_markerModel;
            // This test mirrors SetAsPeak's: being on a peak at all forces a reset, even at
            // matching coordinates. The on-state is compared with aMarker's own IsOn rather than
            // required to be true.
            if (
                (ownMarker.State == MarkerState.OnPeak)
                || (ownMarker.IsOn != aMarker.IsOn)
                || (ownMarker.X != aMarker.X)
                || (ownMarker.Y != aMarker.Y)
                || (ownMarker.Trace != aTraceType)
                || (ownMarker.NoiseFlag != aNoiseFlag)
                )
            {
                ownMarker.Set(aMarker, aTraceType, aNoiseFlag);
                if (Changed != null) Changed(_name + ".ToTrace");
            }
        }

        public void SetInterpolated(
            double aX,
            float aY,
            bool aNoiseFlag)
        {
            ITraceMarkerModel ownMarker = (ITraceMarkerModel)_markerModel;
            // The trace is not part of this comparison, only the state, position and noise flag,
            // since SetInterpolated takes no trace.
            if (
                (ownMarker.State != MarkerState.Interpolated)
                || (ownMarker.X != aX)
                || (ownMarker.Y != aY)
                || (ownMarker.NoiseFlag != aNoiseFlag)
                )
            {
                ownMarker.SetInterpolated(aX, aY, aNoiseFlag);
                if (Changed != null) Changed(_name + ".ToInterpolated");
            }
        }

        #endregion
    }

    public class DeltaMarker : IDeltaMarker, IDeltaMarkerModel, IMarkerModel
    {
        #region fields

        private IDeltaMarkerModel _deltaMarkerModel;

        #endregion

        #region construction and initialization

        /// <summary>
        /// Standard constructor.
        /// </summary>
        /// <param name="aDeltaMarkerModel">Internal self-contained delta marker.</param>
        public DeltaMarker(IDeltaMarkerModel aDeltaMarkerModel)
        {
            _deltaMarkerModel = aDeltaMarkerModel;
        }

        #endregion

        #region delta markers

        public string Name
        {
            get { return _deltaMarkerModel.Name; }
        }

        public float Ypercent
        {
            get { return _deltaMarkerModel.Ypercent; }
        }

        public double X
        {
            get { return _deltaMarkerModel.X; }
        }

        public float Y
        {
            get { return _deltaMarkerModel.Y; }
        }

        public  bool IsOn
        {
            get { return _deltaMarkerModel.IsOn; }
            // Assignments are discarded, so IsOn always reflects the delta model and cannot be
            // switched through this view.
            set { }
        }

        #endregion
    }
}
