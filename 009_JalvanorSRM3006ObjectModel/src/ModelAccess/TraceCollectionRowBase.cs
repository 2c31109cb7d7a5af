using System;
using System.Collections.Generic;

using Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Model;

namespace Jalvanor.SRM3006.ObjectModel.ModelAccess
{
    /// <summary>
    /// Safety row. The constructor accepts only an ITraceCollectionSafety, so the cast of
    /// _traceCollection in Service holds for any instance built through it.
    /// </summary>
    public class TraceCollectionRowBaseSafety : TraceCollectionRowBase, ITraceCollectionRowBaseSafety
    {

        // Constructor

        public TraceCollectionRowBaseSafety(ITraceCollectionSafety aTraceCollection, Int32 aRowIndex)
            : base(aTraceCollection, aRowIndex)
        {
        }

        // Protected
        protected override ITraceValue CreateNew()
        {
            // Returns a new TraceValueSafety on every call. Nothing is cached, so two calls give
            // two distinct objects.
            return new TraceValueSafety();
        }

        // Public

        // ITraceCollectionRowGeneric<TraceValue, ITraceValue, ITraceCollection, ITraceAsValues> Implementierung:
        public new ITraceValueSafety Act
        {
            // Because the property is declared with new, it hides rather than overrides the base
            // one. Only callers holding this class or ITraceCollectionRowBaseSafety see the
            // narrowed type, while a base-typed reference still gets base.Act.
            get
            {
                // An explicit reference cast: if the base returns an object that does not
                // implement ITraceValueSafety, this throws InvalidCastException. A null result
                // passes through as null.
                return (ITraceValueSafety) base.Act;
            }
        }

        public new ITraceValueSafety Avg
        {
            get
            {
                // Same hide-and-cast pattern as Act. The other statistic getters below repeat it
                // with only the base member changed.
                return (ITraceValueSafety) base.Avg;
            }
        }

        public new ITraceValueSafety Max
        {
            get
            {
                return (ITraceValueSafety) base.Max;
            }
        }

        public new ITraceValueSafety MaxPeak
        {
            get
            {
                return (ITraceValueSafety) base.MaxPeak;
            }
        }

        public new ITraceValueSafety MaxRMS
        {
            get
            {
                return (ITraceValueSafety) base.MaxRMS;
            }
        }

        public new ITraceValueSafety Min
        {
            get
            {
                return (ITraceValueSafety) base.Min;
            }
        }

        public new ITraceValueSafety MnA
        {
            get
            {
                return (ITraceValueSafety) base.MnA;
            }
        }

        public new ITraceValueSafety MxA
        {
            get
            {
                return (ITraceValueSafety) base.MxA;
            }
        }

        public new ITraceValueSafety Peak
        {
            get
            {
                return (ITraceValueSafety) base.Peak;
            }
        }

        public new ITraceValueSafety RMS
        {
            get
            {
                return (ITraceValueSafety) base.RMS;
            }
        }

        public new ITraceValueSafety SpA
        {
            get
            {
                return (ITraceValueSafety) base.SpA;
            }
        }

        public new ITraceValueSafety Std
        {
            get
            {
                return (ITraceValueSafety) base.Std;
            }
        }
        // ITraceCollectionRowBaseSafety.Service Implementierung:
        public IServiceInfo Service
        {
            get
            {
                // Uses the row index directly on ServiceInfoList, with no availability check, so
                // the list needs at least _rowIndex + 1 entries. For example, row 3 needs 4
                // entries, or the list's indexer fails.
                return ((ITraceCollectionSafety)_traceCollection).ServiceInfoList[_rowIndex];
            }
        }
        // ITraceCollectionRowBaseSafety:
        public new ITraceValueSafety getValue(TraceTypes aTraceType)
        {
            // Hides base getValue. The trace type is passed through unchanged, and only the
            // returned reference is narrowed.
            return (ITraceValueSafety) base.getValue(aTraceType);
        }
    }

    /// <summary>
    /// SafetyCon row: the same shape as the Safety row, but over an ITraceCollectionSafetyCon. It
    /// has no Service property, so it only narrows the base members.
    /// </summary>
    public class TraceCollectionRowBaseSafetyCon : TraceCollectionRowBase, ITraceCollectionRowBaseSafetyCon
    {
        // Constructor
        public TraceCollectionRowBaseSafetyCon(ITraceCollectionSafetyCon aTraceCollection, Int32 aRowIndex)
            : base(aTraceCollection, aRowIndex)
        {
        }
        // Protected
        protected override ITraceValue CreateNew()
        {
            // Returns a new TraceValueSafetyCon on every call, so values created through this row
            // have the SafetyCon type.
            return new TraceValueSafetyCon();
        }

        // Public

        // ITraceCollectionRowGeneric<TraceValue, ITraceValue, ITraceCollection, ITraceAsValues> Implementierung:
        public new ITraceValueSafetyCon Act
        {
            get
            {
                // Throws InvalidCastException if the base value does not implement
                // ITraceValueSafetyCon.
                return (ITraceValueSafetyCon) base.Act;
            }
        }

        public new ITraceValueSafetyCon Avg
        {
            get
            {
                return (ITraceValueSafetyCon) base.Avg;
            }
        }

        public new ITraceValueSafetyCon Max
        {
            get
            {
                return (ITraceValueSafetyCon) base.Max;
            }
        }

        public new ITraceValueSafetyCon MaxPeak
        {
            get
            {
                return (ITraceValueSafetyCon) base.MaxPeak;
            }
        }

        public new ITraceValueSafetyCon MaxRMS
        {
            get
            {
                return (ITraceValueSafetyCon) base.MaxRMS;
            }
        }

        public new ITraceValueSafetyCon Min
        {
            get
            {
                return (ITraceValueSafetyCon) base.Min;
            }
        }

        public new ITraceValueSafetyCon MnA
        {
            get
            {
                return (ITraceValueSafetyCon) base.MnA;
            }
        }

        public new ITraceValueSafetyCon MxA
        {
            get
            {
                return (ITraceValueSafetyCon) base.MxA;
            }
        }

        public new ITraceValueSafetyCon Peak
        {
            get
            {
                return (ITraceValueSafetyCon) base.Peak;
            }
        }

        public new ITraceValueSafetyCon RMS
        {
            get
            {
                return (ITraceValueSafetyCon) base.RMS;
            }
        }

        public new ITraceValueSafetyCon SpA
        {
            get
            {
                return (ITraceValueSafetyCon) base.SpA;
            }
        }

        public new ITraceValueSafetyCon Std
        {
            get
            {
                return (ITraceValueSafetyCon) base.Std;
            }
        }
        // ITraceCollectionRowBaseSafetyCon:
        public new ITraceValueSafetyCon getValue(TraceTypes aTraceType)
        {
            // Narrows the base getValue result in the same way as the properties above.
            return (ITraceValueSafetyCon) base.getValue(aTraceType);
        }
    }

    public class TraceCollectionRowBaseScope : TraceCollectionRowBase, ITraceCollectionRowBaseScope
    {
        // Constructor
        public TraceCollectionRowBaseScope(ITraceCollectionScope aTraceCollection, Int32 aRowIndex)
            : base(aTraceCollection, aRowIndex)
        {
        }
        // Protected
        protected override ITraceValue CreateNew()
        {
            return new TraceValueScope();
        }
        // Public

        // ITraceCollectionRowGeneric<TraceValue, ITraceValue, ITraceCollection, ITraceAsValues> Implementierung:
        public new ITraceValueScope Act
        {
            get
            {
                // Because of new, a base-typed reference to this row still returns the unnarrowed
                // base.Act.
                return (ITraceValueScope) base.Act;
            }
        }

        public new ITraceValueScope Avg
        {
            get
            {
                return (ITraceValueScope) base.Avg;
            }
        }

        public new ITraceValueScope Max
        {
            get
            {
                return (ITraceValueScope) base.Max;
            }
        }

        public new ITraceValueScope MaxPeak
        {
            get
            {
                return (ITraceValueScope) base.MaxPeak;
            }
        }

        public new ITraceValueScope MaxRMS
        {
            get
            {
                return (ITraceValueScope) base.MaxRMS;
            }
        }

        public new ITraceValueScope Min
        {
            get
            {
                return (ITraceValueScope) base.Min;
            }
        }

        public new ITraceValueScope MnA
        {
            get
            {
                return (ITraceValueScope) base.MnA;
            }
        }

        public new ITraceValueScope MxA
        {
            get
            {
                return (ITraceValueScope) base.MxA;
            }
        }

        public new ITraceValueScope Peak
        {
            get
            {
                return (ITraceValueScope) base.Peak;
            }
        }

        public new ITraceValueScope RMS
        {
            get
            {
                return (ITraceValueScope) base.RMS;
            }
        }

        public new ITraceValueScope SpA
        {
            get
            {
                return (ITraceValueScope) base.SpA;
            }
        }

        public new ITraceValueScope Std
        {
            get
            {
                return (ITraceValueScope) base.Std;
            }
        }
        // ITraceCollectionRowBaseScope:
        // Detector_ - Trace - Werte:
        // ITraceCollectionRowBaseScope.Detector_Minus_Peak
        public ITraceValueScope Detector_Minus_Peak
        {
            get
            {
                // When the collection reports the trace as unavailable, a fresh CreateNew object
                // is returned instead of null or an exception. Each read makes a new object, and
                // this class keeps no reference to it. Otherwise GetTrace's result is cast to
                // IList<ITraceValue> and indexed at _rowIndex, so that list needs at least
                // _rowIndex + 1 items.
                if ( !((ITraceCollectionScope)_traceCollection).IsTraceAvailable(TraceTypes.Detector_Minus_Peak) )
                    return (ITraceValueScope) this.CreateNew();
                else
                    return (ITraceValueScope) ((IList<ITraceValue>)_traceCollection.GetTrace(TraceTypes.Detector_Minus_Peak))[_rowIndex];
            }
        }
        // ITraceCollectionRowBaseScope.Detector_Plus_Peak
        public ITraceValueScope Detector_Plus_Peak
        {
            get
            {
                // Same check-then-index pattern as Detector_Minus_Peak, keyed by
                // TraceTypes.Detector_Plus_Peak.
                if (!((ITraceCollectionScope)_traceCollection).IsTraceAvailable(TraceTypes.Detector_Plus_Peak))
                    return (ITraceValueScope) this.CreateNew();
                else
                    return (ITraceValueScope) ((IList<ITraceValue>)_traceCollection.GetTrace(TraceTypes.Detector_Plus_Peak))[_rowIndex];
            }
        }
        // ITraceCollectionRowBaseScope.Detector_RMS
        public ITraceValueScope Detector_RMS
        {
            get
            {
                // Same pattern for TraceTypes.Detector_RMS: a fresh placeholder if unavailable,
                // otherwise the element at _rowIndex.
                if (!((ITraceCollectionScope)_traceCollection).IsTraceAvailable(TraceTypes.Detector_RMS))
                    return (ITraceValueScope) this.CreateNew();
                else
                    return (ITraceValueScope) ((IList<ITraceValue>)_traceCollection.GetTrace(TraceTypes.Detector_RMS))[_rowIndex];
            }
        }
        // ITraceCollectionRowBaseScope.I
        public ITraceValueScope I
        {
            get
            {
                // Same pattern for TraceTypes.I.
                if (!((ITraceCollectionScope)_traceCollection).IsTraceAvailable(TraceTypes.I))
                    return (ITraceValueScope) this.CreateNew();
                else
                    return (ITraceValueScope) ((IList<ITraceValue>)_traceCollection.GetTrace(TraceTypes.I))[_rowIndex];
            }
        }
        // ITraceCollectionRowBaseScope.Q
        public ITraceValueScope Q
        {
            get
            {
                // Calls IsTraceAvailable through the field's declared type rather than through
                // ITraceCollectionScope as the detector getters do. The fallback and indexing are
                // otherwise the same.
                if (!_traceCollection.IsTraceAvailable(TraceTypes.Q))
                    return (ITraceValueScope) this.CreateNew();
                else
                    return (ITraceValueScope) ((IList<ITraceValue>)_traceCollection.GetTrace(TraceTypes.Q))[_rowIndex];
            }
        }
        // ITraceCollectionRowBaseScope.Overdriven Trace - Werte zugreifen
        public bool Overdriven
        {
            get
            {
                // Reads the flag at _rowIndex without an availability check, so
                // OverdrivenTraceValues must hold at least _rowIndex + 1 entries.
                return ((ITraceCollectionScope)_traceCollection).OverdrivenTraceValues[_rowIndex];
            }
        }

        // ITraceCollectionRowBaseScope:
        public new ITraceValueScope getValue(TraceTypes aTraceType)
        {
            // Hides base getValue, narrowing its result to ITraceValueScope.
            return (ITraceValueScope) base.getValue(aTraceType);
        }
    }
    /// <summary>
    /// High-resolution scope row. It has the same members as the Scope row, but its constructor
    /// takes an ITraceCollectionScopeHiRes and its availability checks cast to that interface.
    /// </summary>
    public class TraceCollectionRowBaseScopeHiRes : TraceCollectionRowBase, ITraceCollectionRowBaseScopeHiRes
    {

        // Constructor
        public TraceCollectionRowBaseScopeHiRes(ITraceCollectionScopeHiRes aTraceCollection, Int32 aRowIndex)
            : base(aTraceCollection, aRowIndex)
        {
        }
        // Protected
        protected override ITraceValue CreateNew()
        {
            // Also creates TraceValueScope, so this row's placeholders have the same type as those
            // of the Scope row.
            return new TraceValueScope();
        }
        // Public

        // ITraceCollectionRowGeneric<TraceValue, ITraceValue, ITraceCollection, ITraceAsValues> Implementierung:
        public new ITraceValueScope Act
        {
            get
            {
                // Same hidden, narrowed Act as in the Scope row.
                return (ITraceValueScope) base.Act;
            }
        }

        public new ITraceValueScope Avg
        {
            get
            {
                return (ITraceValueScope) base.Avg;
            }
        }

        public new ITraceValueScope Max
        {
            get
            {
                return (ITraceValueScope) base.Max;
            }
        }

        public new ITraceValueScope MaxPeak
        {
            get
            {
                return (ITraceValueScope) base.MaxPeak;
            }
        }

        public new ITraceValueScope MaxRMS
        {
            get
            {
                return (ITraceValueScope) base.MaxRMS;
            }
        }

        public new ITraceValueScope Min
        {
            get
            {
                return (ITraceValueScope) base.Min;
            }
        }

        public new ITraceValueScope MnA
        {
            get
            {
                return (ITraceValueScope) base.MnA;
            }
        }

        public new ITraceValueScope MxA
        {
            get
            {
                return (ITraceValueScope) base.MxA;
            }
        }

        public new ITraceValueScope Peak
        {
            get
            {
                return (ITraceValueScope) base.Peak;
            }
        }

        public new ITraceValueScope RMS
        {
            get
            {
                return (ITraceValueScope) base.RMS;
            }
        }

        public new ITraceValueScope SpA
        {
            get
            {
                return (ITraceValueScope) base.SpA;
            }
        }

        public new ITraceValueScope Std
        {
            get
            {
                return (ITraceValueScope) base.Std;
            }
        }
        // ITraceCollectionRowBaseScopeHiRes:
        // Detector_ - Trace - Werte:
        // ITraceCollectionRowBaseScopeHiRes.Detector_Minus_Peak
        public ITraceValueScope Detector_Minus_Peak
        {
            get
            {
                // Returns a new placeholder if the HiRes collection reports the trace unavailable.
                // Otherwise it indexes the cast trace list at _rowIndex.
                if (!((ITraceCollectionScopeHiRes)_traceCollection).IsTraceAvailable(TraceTypes.Detector_Minus_Peak))
                    return (ITraceValueScope) this.CreateNew();
                else
                    return (ITraceValueScope) ((IList<ITraceValue>)_traceCollection.GetTrace(TraceTypes.Detector_Minus_Peak))[_rowIndex];
            }
        }
        // ITraceCollectionRowBaseScopeHiRes.Detector_Plus_Peak
        public ITraceValueScope Detector_Plus_Peak
        {
            get
            {
                // Same pattern, keyed by TraceTypes.Detector_Plus_Peak.
                if (!((ITraceCollectionScopeHiRes)_traceCollection).IsTraceAvailable(TraceTypes.Detector_Plus_Peak))
                    return (ITraceValueScope) this.CreateNew();
                else
                    return (ITraceValueScope) ((IList<ITraceValue>)_traceCollection.GetTrace(TraceTypes.Detector_Plus_Peak))[_rowIndex];
            }
        }
        // ITraceCollectionRowBaseScopeHiRes.Detector_RMS
        public ITraceValueScope Detector_RMS
        {
            get
            {
                // Same pattern, keyed by TraceTypes.Detector_RMS.
                if (!((ITraceCollectionScopeHiRes)_traceCollection).IsTraceAvailable(TraceTypes.Detector_RMS))
                    return (ITraceValueScope) this.CreateNew();
                else
                    return (ITraceValueScope) ((IList<ITraceValue>)_traceCollection.GetTrace(TraceTypes.Detector_RMS))[_rowIndex];
            }
        }
        // ITraceCollectionRowBaseScopeHiRes.I
        public ITraceValueScope I
        {
            get
            {
                // Same pattern, keyed by TraceTypes.I.
                if (!((ITraceCollectionScopeHiRes)_traceCollection).IsTraceAvailable(TraceTypes.I))
                    return (ITraceValueScope) this.CreateNew();
                else
                    return (ITraceValueScope) ((IList<ITraceValue>)_traceCollection.GetTrace(TraceTypes.I))[_rowIndex];
            }
        }
        // ITraceCollectionRowBaseScopeHiRes.Q
        public ITraceValueScope Q
        {
            get
            {
                // Same pattern, keyed by TraceTypes.Q, here with the availability check cast to
                // ITraceCollectionScopeHiRes.
                if (!((ITraceCollectionScopeHiRes)_traceCollection).IsTraceAvailable(TraceTypes.Q))
                    return (ITraceValueScope) this.CreateNew();
                else
                    return (ITraceValueScope) ((IList<ITraceValue>)_traceCollection.GetTrace(TraceTypes.Q))[_rowIndex];
            }
        }
        // ITraceCollectionRowBaseScopeHiRes.Overdriven
        // Overdriven Trace - Werte zugreifen
        public bool Overdriven
        {
            get
            {
                // Casts to ITraceCollectionScope, not ITraceCollectionScopeHiRes, which the
                // constructor requires. The cast therefore succeeds only when the collection
                // object also implements ITraceCollectionScope; otherwise it throws
                // InvalidCastException. The flag list must reach _rowIndex.
                return ((ITraceCollectionScope)_traceCollection).OverdrivenTraceValues[_rowIndex];
            }
        }

        // ITraceCollectionRowBaseScopeHiRes:
        public new ITraceValueScope getValue(TraceTypes aTraceType)
        {
            // Hides base getValue, narrowing its result to ITraceValueScope, the same as in the
            // Scope row.
            return (ITraceValueScope) base.getValue(aTraceType);
        }

    }
}
