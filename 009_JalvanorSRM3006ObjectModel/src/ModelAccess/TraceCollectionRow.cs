/*
 * Provides row views over sets of traces, where a row is the value at one index across every trace
 * type. The abstract generic base only stores a collection and a row index and leaves per-type
 * lookup to subclasses. TraceCollectionRowBase reads each named trace from an ITraceCollection at
 * that index. When the collection reports a trace as unavailable, it returns a freshly created
 * placeholder instead, but getValue skips that check. TraceCollectionRowTmp stands alone: it holds
 * one value per trace type, which callers fill and read either through the named properties or
 * through setValue and getValue keyed by TraceTypes.
 */
using Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Model;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalvanor.SRM3006.ObjectModel.ModelAccess
{
    /// <summary>
    /// Represents a single line of a collection, consisting of the individual values of the traces.
    /// </summary>
    public abstract class TraceCollectionRowGeneric<VALUE, IVALUE, COLLECTION, ELEMENT> : ITraceCollectionRowGeneric<VALUE, IVALUE, COLLECTION, ELEMENT>
        where VALUE : TraceValue
        where IVALUE : ITraceValue
        where COLLECTION : IList<ELEMENT>
    {
        #region protected fields

        /// <summary>
        /// The collection is held by reference, so each property read fetches the value current at
        /// that moment rather than a snapshot taken at construction.
        /// </summary>
        protected readonly COLLECTION _traceCollection;

        /// <summary>
        /// This index is not checked against any trace's length here; an out-of-range index only
        /// fails when a trace is read.
        /// </summary>
        protected readonly int _rowIndex;

        #endregion

        #region ITraceCollectionRowGeneric

        /// <summary>
        /// Returns the value for the specified trace type.
        /// </summary>
        /// <param name="aTraceType"></param>
        public abstract IVALUE getValue(TraceTypes aTraceType);

        #endregion


        #region construction and initialization

        /// <summary>
        /// Standard constructor.
        /// </summary>
        /// <param name="aTraceCollection">A collection of ITraceValues.</param>
        /// <param name="aRowIndex">Index of the line in the collection.</param>
        public TraceCollectionRowGeneric(COLLECTION aTraceCollection, int aRowIndex)
        {
            _traceCollection = aTraceCollection;
            _rowIndex = aRowIndex;
        }

        #endregion

    } // TraceCollectionRowGeneric

    /// <summary>
    /// Represents a single line of the trace collection, with ITraceValues.
    /// Required for the diagram module.
    /// </summary>
    public class TraceCollectionRowBase : TraceCollectionRowGeneric<TraceValue, ITraceValue, ITraceCollection, ITraceAsValues>,
        ITraceCollectionRowBase, ITraceCollectionRowGeneric<TraceValue, ITraceValue, ITraceCollection, ITraceAsValues>
    {
        #region construction and initialization

        /// <summary>
        /// Standard constructor.
        /// </summary>
        /// <param name="aTraceCollection">A collection of ITraceValues.</param>
        /// <param name="aRowIndex">Index of the line in the collection.</param>
        public TraceCollectionRowBase(ITraceCollection aTraceCollection, int aRowIndex)
            : base(aTraceCollection, aRowIndex)
        {
        }

        #endregion

        #region protected methods

        /// <summary>
        /// Creation for the dummies.
        /// To be overwritten if necessary.
        /// </summary>
        protected virtual ITraceValue CreateNew()
        {
            // Called on every read of a missing trace, so two reads return two different objects,
            // and changes made to a placeholder never reach the collection. Subclasses can
            // override this to supply a different placeholder.
            return new TraceValue();
        }

        #endregion

        #region Dervied from ITraceCollectionRow
        
        public ITraceValue Act
        {
            get
            {
                // Every named property follows this pattern: if the collection has no Act trace, a
                // placeholder comes back instead of an indexing attempt.
                if (!_traceCollection.IsTraceAvailable(TraceTypes.Act))
                    return CreateNew();
                else
                    return _traceCollection.GetTrace(TraceTypes.Act)[_rowIndex];
            }
        }
        
        public ITraceValue Avg
        {
            get
            {
                if (!_traceCollection.IsTraceAvailable(TraceTypes.Avg))
                    return CreateNew();
                else
                    return _traceCollection.GetTrace(TraceTypes.Avg)[_rowIndex];
            }
        }

        public ITraceValue Max
        {
            get
            {
                if (!_traceCollection.IsTraceAvailable(TraceTypes.Max))
                    return CreateNew();
                else
                    return _traceCollection.GetTrace(TraceTypes.Max)[_rowIndex];
            }
        }
        public ITraceValue MaxPeak
        {
            get
            {
                if (!_traceCollection.IsTraceAvailable(TraceTypes.MaxPeak))
                    return CreateNew();
                else
                    return _traceCollection.GetTrace(TraceTypes.MaxPeak)[_rowIndex];
            }
        }
        public ITraceValue MaxRMS
        {
            get
            {
                if (!_traceCollection.IsTraceAvailable(TraceTypes.MaxRMS))
                    return CreateNew();
                else
                    return _traceCollection.GetTrace(TraceTypes.MaxRMS)[_rowIndex];
            }
        }

        /// <summary>
        /// Min and MnA are separate trace types; the value returned under MnA is the one
        /// TraceCollectionRowTmp stores in its MinAvgValue slot.
        /// </summary>
        public ITraceValue Min
        {
            get
            {
                if (!_traceCollection.IsTraceAvailable(TraceTypes.Min))
                    return CreateNew();
                else
                    return _traceCollection.GetTrace(TraceTypes.Min)[_rowIndex];
            }
        }

        public ITraceValue MnA
        {
            get
            {
                if (!_traceCollection.IsTraceAvailable(TraceTypes.MnA))
                    return CreateNew();
                else
                    return _traceCollection.GetTrace(TraceTypes.MnA)[_rowIndex];
            }
        }

        /// <summary>
        /// MxA corresponds to MaxAvgValue in TraceCollectionRowTmp, and SpA below to SavgValue.
        /// </summary>
        public ITraceValue MxA
        {
            get
            {
                if (!_traceCollection.IsTraceAvailable(TraceTypes.MxA))
                    return CreateNew();
                else
                    return _traceCollection.GetTrace(TraceTypes.MxA)[_rowIndex];
            }
        }

        public ITraceValue Peak
        {
            get
            {
                if (!_traceCollection.IsTraceAvailable(TraceTypes.Peak))
                    return CreateNew();
                else
                    return _traceCollection.GetTrace(TraceTypes.Peak)[_rowIndex];
            }
        }
        public ITraceValue RMS
        {
            get
            {
                if (!_traceCollection.IsTraceAvailable(TraceTypes.RMS))
                    return CreateNew();
                else
                    return _traceCollection.GetTrace(TraceTypes.RMS)[_rowIndex];
            }
        }

        public ITraceValue SpA
        {
            get
            {
                if (!_traceCollection.IsTraceAvailable(TraceTypes.SpA))
                    return CreateNew();
                else
                    return _traceCollection.GetTrace(TraceTypes.SpA)[_rowIndex];
            }
        }

        public ITraceValue Std
        {
            get
            {
                if (!_traceCollection.IsTraceAvailable(TraceTypes.Std))
                    return CreateNew();
                else
                    return _traceCollection.GetTrace(TraceTypes.Std)[_rowIndex];
            }
        }

        #endregion

        /// <summary>
        /// Unlike the named properties, there is no availability check here: every trace type goes
        /// straight to GetTrace and is indexed by the row, so what GetTrace does for a missing
        /// trace decides the outcome.
        /// </summary>
        public override ITraceValue getValue(TraceTypes aTraceType)
        {
            return _traceCollection.GetTrace(aTraceType)[_rowIndex];
        }
    }

    /// <summary>
    /// Represents a temporary array of individual values.
    /// </summary>
    public class TraceCollectionRowTmp<Y> : ITraceCollectionRowTmp<Y>
    {
        #region fields

        /// <summary>
        /// Each slot starts as default(Y), null for reference types or zero for numeric ones, until
        /// a setter or setValue assigns it.
        /// </summary>
        private Y _actValue;
        private Y _avgValue;
        private Y _maxValue;
        private Y _maxAvgValue;
        private Y _maxPeakValue;
        private Y _maxRmsValue;
        private Y _minValue;
        private Y _minAvgValue;
        private Y _peakValue;
        private Y _rmsValue;
        private Y _sAvgValue;
        private Y _stdValue;
        /// <summary>
        /// Other and total have no TraceTypes case in getValue or setValue, so they are reachable
        /// only through OthersValue and TotalValue.
        /// </summary>
        private Y _othersValue;
        private Y _totalValue;

        #endregion

        #region construction and initialization

        /// <summary>
        /// Standard constructor.
        /// </summary>
        public TraceCollectionRowTmp()
        {
        }

        #endregion

        #region ITraceCollectionRowTmp

        /// <summary>
        /// Value of the ACT trace.
        /// </summary>
        public Y ActValue
        {
            get { return _actValue; }
            set { _actValue = value; }
        }

        /// <summary>
        /// Value of the AVG trace.
        /// </summary>
        public Y AvgValue
        {
            get { return _avgValue; }
            set { _avgValue = value; }
        }

        /// <summary>
        /// Value of the MAX trace.
        /// </summary>
        public Y MaxValue
        {
            get { return _maxValue; }
            set { _maxValue = value; }
        }

        /// <summary>
        /// Value of the MAXAVG trace.
        /// </summary>
        public Y MaxAvgValue
        {
            get { return _maxAvgValue; }
            set { _maxAvgValue = value; }
        }

        /// <summary>
        /// Value of the MAXPEAK trace.
        /// </summary>
        public Y MaxPeakValue
        {
            get { return _maxPeakValue; }
            set { _maxPeakValue = value; }
        }

        /// <summary>
        /// Value of the MAXRMS trace.
        /// </summary>
        public Y MaxRmsValue
        {
            get { return _maxRmsValue; }
            set { _maxRmsValue = value; }
        }

        /// <summary>
        /// Value of the MIN trace.
        /// </summary>
        public Y MinValue
        {
            get { return _minValue; }
            set { _minValue = value; }
        }

        /// <summary>
        /// Value of the MINAVG trace.
        /// </summary>
        public Y MinAvgValue
        {
            get { return _minAvgValue; }
            set { _minAvgValue = value; }
        }

        /// <summary>
        /// Value of all other traces.
        /// </summary>
        public Y OthersValue
        {
            // Filled and read only by name; no TraceTypes value maps to this slot.
            get { return _othersValue; }
            set { _othersValue = value; }
        }

        /// <summary>
        /// Value of the PEAK trace.
        /// </summary>
        public Y PeakValue
        {
            get { return _peakValue; }
            set { _peakValue = value; }
        }

        /// <summary>
        /// Value of the RMS trace.
        /// </summary>
        public Y RmsValue
        {
            get { return _rmsValue; }
            set { _rmsValue = value; }
        }

        /// <summary>
        /// Value of the SAVG trace.
        /// </summary>
        public Y SavgValue
        {
            get { return _sAvgValue; }
            set { _sAvgValue = value; }
        }

        /// <summary>
        /// Value of the STD trace.
        /// </summary>
        public Y StdValue
        {
            get { return _stdValue; }
            set { _stdValue = value; }
        }

        /// <summary>
        /// Value of the total trace ( all traces ).
        /// </summary>
        public Y TotalValue
        {
            // Like OthersValue, this slot is reachable only through its property and never through
            // getValue or setValue.
            get { return _totalValue; }
            set { _totalValue = value; }
        }

        /// <summary>
        /// Maps each trace type to its slot. The abbreviated types map to the longer slot names:
        /// MxA to MaxAvgValue, MnA to MinAvgValue and SpA to SavgValue.
        /// </summary>
        public Y getValue(TraceTypes aTraceType)
        {
            switch (aTraceType)
            {
                case TraceTypes.Act:
                    return _actValue;
                case TraceTypes.Avg:
                    return _avgValue;
                case TraceTypes.Max:
                    return _maxValue;
                case TraceTypes.MxA:
                    return _maxAvgValue;
                case TraceTypes.MaxPeak:
                    return _maxPeakValue;
                case TraceTypes.MaxRMS:
                    return _maxRmsValue;
                case TraceTypes.Min:
                    return _minValue;
                case TraceTypes.MnA:
                    return _minAvgValue;
                case TraceTypes.Peak:
                    return _peakValue;
                case TraceTypes.RMS:
                    return _rmsValue;
                case TraceTypes.SpA:
                    return _sAvgValue;
                case TraceTypes.Std:
                    return _stdValue;
                // Any trace type without a case falls back to the Act value instead of failing.
                default:
                    return _actValue;
            }
        }
        /// <summary>
        /// There is no default branch, so an unmapped trace type is dropped silently. Because
        /// getValue falls back to Act, calling setValue(t, v) for such a type and then getValue(t)
        /// returns ActValue, not v.
        /// </summary>
        public void setValue(TraceTypes aTraceType, Y aValue)
        {
            switch (aTraceType)
            {
                case TraceTypes.Act:
                    _actValue = aValue;
                    break;
                case TraceTypes.Avg:
                    _avgValue = aValue;
                    break;
                case TraceTypes.Max:
                    _maxValue = aValue;
                    break;
                case TraceTypes.MxA:
                    _maxAvgValue = aValue;
                    break;
                case TraceTypes.MaxPeak:
                    _maxPeakValue = aValue;
                    break;
                case TraceTypes.MaxRMS:
                    _maxRmsValue = aValue;
                    break;
                case TraceTypes.Min:
                    _minValue = aValue;
                    break;
                case TraceTypes.MnA:
                    _minAvgValue = aValue;
                    break;
                case TraceTypes.Peak:
                    _peakValue = aValue;
                    break;
                case TraceTypes.RMS:
                    _rmsValue = aValue;
                    break;
                case TraceTypes.SpA:
                    _sAvgValue = aValue;
                    break;
                // Std is the last mapped type; past this point the switch ends without storing
                // anything.
                case TraceTypes.Std:
                    _stdValue = aValue;
                    break;
            }
        }

        #endregion
    }
}
