/*
 * A UMTS trace collection that is either built from given parameters and per-code lists, or
 * converted from a Tzm collection. The converting constructor copies the average progress, sweep
 * counter and sweep time, then wraps every available trace as a TraceUmts. It then reads one code
 * and one selection flag per value from the Tzm trace of the same type as the last trace added, so
 * Codes and IsSelected stay index-aligned.
 */
using System;
using System.Collections.Generic;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Umts.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Model
{
    [Serializable]
    public class TraceCollectionUmts : TraceCollection<ITraceUmtsTzm, ITraceUmtsValueTzm>, ITraceCollectionUmts
    {
        protected readonly IList<Int16> _codes;

        protected readonly IList<Boolean> _isSelected;

        public TraceCollectionUmts( ITraceCollectionParamsUmts aTraceCollectionParamsUmts, IList<Int16> aCodes, IList<Boolean> aIsSelected )
            : base( aTraceCollectionParamsUmts )
        {
            _codes = aCodes;
            _isSelected = aIsSelected;
        }

        /// <summary>
        /// Any exception during conversion is caught. The traces added so far are kept, and a
        /// placeholder 0 and false are appended to whatever Codes and IsSelected already hold.
        /// </summary>
        public TraceCollectionUmts( ITraceCollectionUmtsTzm aTraceCollectionUmtsTzm )
            : base( new TraceCollectionParamsUmts( aTraceCollectionUmtsTzm.AverageProgress, aTraceCollectionUmtsTzm.SweepCounter, aTraceCollectionUmtsTzm.SweepTime ) )
        {
            ITraceUmts _traceUmts = null;

            try
            {
                foreach (TraceTypes traceTypes in Enum.GetValues(typeof(TraceTypes)))
                {
                    if (this.IsTraceAvailable(traceTypes, aTraceCollectionUmtsTzm))
                    {
                        ITraceUmtsTzm _traceUmtsTzm = aTraceCollectionUmtsTzm.GetTrace(TraceTypeConvert.GetTraceTypeTzm(traceTypes));

                        _traceUmts = new TraceUmts(_traceUmtsTzm);
                        this.Add(_traceUmts);
                    }
                }

                _codes = new List<Int16>();
                _isSelected = new List<Boolean>();

                Int32 i = 0;
                // _traceUmts is the last trace added above. If no trace was available it is null,
                // so this foreach throws and the catch leaves Codes = [0] and IsSelected =
                // [false].
                foreach (ITraceValue _traceValue in _traceUmts)
                {
                    ITraceValueUmts _traceValueUmts = (ITraceValueUmts)_traceValue;

                    // Index i walks the TraceUmts values in step with TraceValues of the matching
                    // Tzm trace, so both must have the same length and order.
                    _codes.Add((aTraceCollectionUmtsTzm.GetTrace(TraceTypeConvert.GetTraceTypeTzm(((ITraceUmts)_traceUmts).TraceParamsUmts.TraceType))).TraceValues[i].Code);
                    _isSelected.Add((aTraceCollectionUmtsTzm.GetTrace(TraceTypeConvert.GetTraceTypeTzm(((ITraceUmts)_traceUmts).TraceParamsUmts.TraceType))).TraceValues[i].isSelected);
                    i++;
                }
            }
            catch (Exception exception)
            {
                String _message = exception.Message;
                if (_codes == null) _codes = new List<Int16>();
                if (_isSelected == null) _isSelected = new List<Boolean>();
                _codes.Add(0);
                _isSelected.Add(false);
            }
        }

        #region ITraceCollectionUmts

        #region ITraceBaseCollection

        public IList<Int16> Codes
        {
            get { return _codes; }
        }

        public new ITraceUmts GetTrace( TraceTypes aTraceType )
        {
            return (ITraceUmts)base.GetTrace(aTraceType);
        }

        #endregion

        public IList<Boolean> IsSelected
        {
            get { return _isSelected; }
        }

        public ITraceCollectionParamsUmts TraceCollectionParamsUmts
        {
            get { return (ITraceCollectionParamsUmts)_traceCollectionParams; }
        }

        #endregion
    }
}
