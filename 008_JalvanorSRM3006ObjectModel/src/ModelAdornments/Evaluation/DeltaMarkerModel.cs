/*
 * Describes the difference between a reference marker and a relative marker. The differences and
 * the on-state are computed from the two markers on every read, so they follow later moves of
 * either marker, while Name is fixed at construction.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.ModelAdornments.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAdornments.Evaluation
{
    [Serializable]
    public class DeltaMarkerModel : IDeltaMarkerModel
    {
        #region Fields

        private bool _isOn;
        private string _name;
        private readonly ITraceMarkerModel _refMarker;
        private readonly ITraceMarkerModel _relMarker;
 
        #endregion

        #region Constructor
        public DeltaMarkerModel(string aName, ITraceMarkerModel aMarkerRef, ITraceMarkerModel aMarkerRel)
        {
            _name = aName;
            _refMarker = aMarkerRef;
            _relMarker = aMarkerRel;
            _isOn = _refMarker.IsOn && _relMarker.IsOn;
        }
        #endregion

        #region Public Properties

        public string Name
        {
            get
            {
                return _name;
            }
        }

        /// <summary>
        /// Ratio as a percentage. A reference Y of -20 and a relative Y of -40 give 100 * 0.5 = 50.
        /// A relative Y of 0 gives infinity or NaN through float division.
        /// </summary>
        public float Ypercent
        {
            get
            {
                return 100.0f * (_refMarker.Y / _relMarker.Y);
            }
        }


        /// <summary>
        /// Reference minus relative, so the result is negative when the reference lies left of the
        /// relative marker.
        /// </summary>
        public double X
        {
            get
            {
                return _refMarker.X - _relMarker.X;
            }
        }

        public float Y
        {
            get
            {
                // Reference Y -20 and relative Y -40 give 20.
                return _refMarker.Y - _relMarker.Y;
            }
        }

        public bool IsOn
        {
            get
            {
                return _refMarker.IsOn && _relMarker.IsOn;
            }
            // A marker that is already on stays on, so assigning false leaves both unchanged, and
            // assigning true switches both on.
            set
            {
                _refMarker.IsOn = _refMarker.IsOn ? true : value;
                _relMarker.IsOn = _relMarker.IsOn ? true : value;
            }
        }

        public bool NoiseFlag
        {
            get
            {
                // The delta counts as noisy when either marker is flagged.
                return _refMarker.NoiseFlag || _relMarker.NoiseFlag;
            }
            set
            {
            }
        }
        #endregion
    }
}
