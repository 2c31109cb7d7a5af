using System;
using System.Linq;
using Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Model;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAccess
{
    /// <summary>
    /// Gets the TraceValueLte read only for a specific row.
    /// </summary>
    public class TraceCollectionRowBaseLte : ITraceCollectionRowBaseLte
    {
        /// <summary>
        /// The trace collection.
        /// </summary>
        protected readonly ITraceCollectionLte _traceCollection;
        /// <summary>
        /// Index of the row.
        /// </summary>
        protected readonly int _rowIndex;

        /// <summary>
        /// Initializes a new instance of the <see cref="TraceCollectionRowBaseLte"/> class.
        /// </summary>
        /// <param name="aTraceCollection">
        /// The trace collection.
        /// </param>
        /// <param name="aRowIndex">
        /// Index of the row.
        /// </param>
        public TraceCollectionRowBaseLte(ITraceCollectionLte aTraceCollection, int aRowIndex)
        {
            // The collection is held by reference, and every getter reads it at call time rather
            // than at construction. Changes made to the collection later show through this
            // accessor. Both fields are readonly, so one instance always serves the same
            // collection and row.
            _traceCollection = aTraceCollection;
            // aRowIndex is not range-checked here. It must be a valid position in every per-row
            // list and trace that gets read, because each getter indexes with it directly.
            // Example: aRowIndex 2 reads CellId[2], IsSelected[2], NoOfAntennas[2] and
            // GetTrace(type)[2].
            _rowIndex = aRowIndex;
        }

        /// <summary>
        /// Creates a new trace object for TraceCollectionRowBaseLte.
        /// </summary>
        /// <returns>
        ///An ITraceValueLte.
        /// </returns>
        protected ITraceValueLte CreateNew()
        {
            // Each call builds a new object. Two reads of the same missing trace therefore return
            // distinct instances, never one shared placeholder. The placeholder's contents are
            // whatever the parameterless TraceValueLte constructor produces.
            return new TraceValueLte();
        }

        /// <summary>
        /// Gets the cell identifier.
        /// </summary>
        /// <value>
        /// The cell identifier.
        /// </value>
        public short CellId
        {
            // -1 marks "no cell ids at all". It is returned only when the list is empty. A
            // non-empty list is indexed directly, so a row index past its end is not mapped to -1,
            // and the list's indexer decides the outcome. Example: with an empty list the result
            // is -1. With three ids and row 1, the result is the second id.
            get { return _traceCollection.CellId.Count > 0 ? _traceCollection.CellId[_rowIndex] : (short)-1; }
        }

        /// <summary>
        /// Gets the flag that this scan is selected.
        /// </summary>
        /// <value>
        /// The flag that this scan is selected.
        /// </value>
        public bool IsSelected
        {
            // An empty IsSelected list gives false, which looks the same as a row that is present
            // but not selected. Only the Count of the list tells the two apart. A non-empty list
            // is indexed directly with _rowIndex.
            get { return _traceCollection.IsSelected.Count > 0 ? _traceCollection.IsSelected[_rowIndex] : false; }
        }

        /// <summary>
        /// Gets the number of antennas.
        /// </summary>
        /// <value>
        /// The number of antennas.
        /// </value>
        public short NoOfAntennas
        {
            // As with CellId, -1 is returned only for an empty list. Any real antenna count read
            // from the list is passed through unchanged.
            get { return _traceCollection.NoOfAntennas.Count > 0 ? _traceCollection.NoOfAntennas[_rowIndex] : (short)-1; }
        }

        /// <summary>
        /// Gets Trace for the PSS Act measurement.
        /// </summary>
        /// <value>
        /// The trace object representing the PSS Act measurement. Is never null. To determine if
        /// the object is valide you have to call Trace.Count().
        /// </value>
        public ITraceValueLte PssAct
        {
            // Every trace getter follows this pattern. IsTraceAvailable is asked first, so
            // GetTrace is never called from here for a missing trace type. In that case a fresh
            // TraceValueLte from CreateNew stands in, and the caller never sees null. The check
            // covers only whether the trace type exists, not whether it has a row at _rowIndex.
            // With aRowIndex 2, the value is GetTrace(PssAct)[2], and the trace's own indexer
            // decides what happens if it holds fewer than three rows. The explicit cast throws
            // InvalidCastException if the stored element does not implement ITraceValueLte.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.PssAct) == false ? CreateNew() : (ITraceValueLte)_traceCollection.GetTrace(TraceTypes.PssAct)[_rowIndex]; }
        }

        /// <summary>
        /// Gets the additional values for the PSS Act measurement.
        /// </summary>
        /// <value>
        /// An IValuesLteAdditional that holds the additional values for the PSS Act measurement. The values are only available if the extra-parameter was set with the
        /// trace measurement request. In this case the IValuesLteAdditional holds the values with a valid name, otherwise name = unused.
        /// If no data is available never null will returned, instead name and values are empty lists. To determine if the object is valid you have
        /// to call IValuesLteAdditional.Name.Count()
        /// </value>
        public IValuesLteAdditional PssActAdditional
        {
            // The additional values belong to the whole trace, not to one row. This getter never
            // uses _rowIndex, so the accessors for rows 0, 1 and 2 of the same collection all read
            // the same PssAct ValuesLteAdditional. The && short-circuits: when PssAct is not
            // available, GetTrace is not called, and a new ValuesLteAdditional is returned. A
            // trace that exists but has a null ValuesLteAdditional also gets a new
            // ValuesLteAdditional, so the result is never null. GetTrace is evaluated twice, once
            // for the null test and once for the value returned. The TraceTypes member must match
            // the one in PssAct, or the trace values and its additional values would come from
            // different traces.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.PssAct) != false && _traceCollection.GetTrace(TraceTypes.PssAct).ValuesLteAdditional != null ? _traceCollection.GetTrace(TraceTypes.PssAct).ValuesLteAdditional : new ValuesLteAdditional(); }
        }

        /// <summary>
        /// Gets Trace for the Rs0 Act measurement.
        /// </summary>
        /// <value>
        /// The trace object representing the Rs0 Act measurement. Is never null. To determine if
        /// the object is valide you have to call Trace.Count().
        /// </value>
        public ITraceValueLte Rs0Act
        {
            // This reads row _rowIndex of the Rs0Act trace. When Rs0Act is unavailable, a fresh
            // placeholder is returned instead of null.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.Rs0Act) == false ? CreateNew() : (ITraceValueLte)_traceCollection.GetTrace(TraceTypes.Rs0Act)[_rowIndex]; }
        }

        /// <summary>
        /// Gets the additional values for the Rs0 Act measurement.
        /// </summary>
        /// <value>
        /// An IValuesLteAdditional that holds the additional values for the Rs0 Act measurement. The values are only available if the extra-parameter was set with the
        /// trace measurement request. In this case the IValuesLteAdditional holds the values with a valid name, otherwise name = unused.
        /// If no data is available never null will returned, instead name and values are empty lists. To determine if the object is valid you have
        /// to call IValuesLteAdditional.Name.Count()
        /// </value>
        public IValuesLteAdditional Rs0ActAdditional
        {
            // Same shared, row-independent lookup as PssActAdditional, keyed on Rs0Act. It must
            // stay paired with the Rs0Act getter.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.Rs0Act) != false && _traceCollection.GetTrace(TraceTypes.Rs0Act).ValuesLteAdditional != null ? _traceCollection.GetTrace(TraceTypes.Rs0Act).ValuesLteAdditional : new ValuesLteAdditional(); }
        }

        /// <summary>
        /// Gets Trace for the Rs1 Act measurement.
        /// </summary>
        /// <value>
        /// The trace object representing the Rs1 Act measurement. Is never null. To determine if
        /// the object is valide you have to call Trace.Count().
        /// </value>
        public ITraceValueLte Rs1Act
        {
            // This reads row _rowIndex of Rs1Act. Only the availability of the trace is checked,
            // not the row range.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.Rs1Act) == false ? CreateNew() : (ITraceValueLte)_traceCollection.GetTrace(TraceTypes.Rs1Act)[_rowIndex]; }
        }

        /// <summary>
        /// Gets the additional values for the Rs1 Act measurement.
        /// </summary>
        /// <value>
        /// An IValuesLteAdditional that holds the additional values for the Rs1 Act measurement. The values are only available if the extra-parameter was set with the
        /// trace measurement request. In this case the IValuesLteAdditional holds the values with a valid name, otherwise name = unused.
        /// If no data is available never null will returned, instead name and values are empty lists. To determine if the object is valid you have
        /// to call IValuesLteAdditional.Name.Count()
        /// </value>
        public IValuesLteAdditional Rs1ActAdditional
        {
            // These are the trace-level additional values for Rs1Act. They are identical for every
            // row and replaced by a new ValuesLteAdditional when absent.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.Rs1Act) != false && _traceCollection.GetTrace(TraceTypes.Rs1Act).ValuesLteAdditional != null ? _traceCollection.GetTrace(TraceTypes.Rs1Act).ValuesLteAdditional : new ValuesLteAdditional(); }
        }

        /// <summary>
        /// Gets Trace for the Rs2 Act measurement.
        /// </summary>
        /// <value>
        /// The trace object representing the Rs2 Act measurement. Is never null. To determine if
        /// the object is valide you have to call Trace.Count().
        /// </value>
        public ITraceValueLte Rs2Act
        {
            // This reads row _rowIndex of Rs2Act. When the trace is missing, a new TraceValueLte
            // is returned.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.Rs2Act) == false ? CreateNew() : (ITraceValueLte)_traceCollection.GetTrace(TraceTypes.Rs2Act)[_rowIndex]; }
        }

        /// <summary>
        /// Gets the additional values for the Rs2 Act measurement.
        /// </summary>
        /// <value>
        /// An IValuesLteAdditional that holds the additional values for the Rs2 Act measurement. The values are only available if the extra-parameter was set with the
        /// trace measurement request. In this case the IValuesLteAdditional holds the values with a valid name, otherwise name = unused.
        /// If no data is available never null will returned, instead name and values are empty lists. To determine if the object is valid you have
        /// to call IValuesLteAdditional.Name.Count()
        /// </value>
        public IValuesLteAdditional Rs2ActAdditional
        {
            // This is keyed on Rs2Act, matching the getter above. A missing trace or a null value
            // both give a new ValuesLteAdditional.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.Rs2Act) != false && _traceCollection.GetTrace(TraceTypes.Rs2Act).ValuesLteAdditional != null ? _traceCollection.GetTrace(TraceTypes.Rs2Act).ValuesLteAdditional : new ValuesLteAdditional(); }
        }

        /// <summary>
        /// Gets Trace for the Rs3 Act measurement.
        /// </summary>
        /// <value>
        /// The trace object representing the Rs3 Act measurement. Is never null. To determine if
        /// the object is valide you have to call Trace.Count().
        /// </value>
        public ITraceValueLte Rs3Act
        {
            // This reads row _rowIndex of Rs3Act. The fallback placeholder applies only when the
            // whole trace is unavailable.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.Rs3Act) == false ? CreateNew() : (ITraceValueLte)_traceCollection.GetTrace(TraceTypes.Rs3Act)[_rowIndex]; }
        }

        /// <summary>
        /// Gets the additional values for the Rs3 Act measurement.
        /// </summary>
        /// <value>
        /// An IValuesLteAdditional that holds the additional values for the Rs3 Act measurement. The values are only available if the extra-parameter was set with the
        /// trace measurement request. In this case the IValuesLteAdditional holds the values with a valid name, otherwise name = unused.
        /// If no data is available never null will returned, instead name and values are empty lists. To determine if the object is valid you have
        /// to call IValuesLteAdditional.Name.Count()
        /// </value>
        public IValuesLteAdditional Rs3ActAdditional
        {
            // These are the additional values for Rs3Act. They are read without the row index, so
            // all rows share them.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.Rs3Act) != false && _traceCollection.GetTrace(TraceTypes.Rs3Act).ValuesLteAdditional != null ? _traceCollection.GetTrace(TraceTypes.Rs3Act).ValuesLteAdditional : new ValuesLteAdditional(); }
        }

        /// <summary>
        /// Gets Trace for the RsAvg Act measurement.
        /// </summary>
        /// <value>
        /// The trace object representing the RsAvg Act measurement. Is never null. To determine if
        /// the object is valide you have to call Trace.Count().
        /// </value>
        public ITraceValueLte RsAvgAct
        {
            // This reads row _rowIndex of RsAvgAct. The cast requires the stored element to
            // implement ITraceValueLte.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.RsAvgAct) == false ? CreateNew() : (ITraceValueLte)_traceCollection.GetTrace(TraceTypes.RsAvgAct)[_rowIndex]; }
        }

        /// <summary>
        /// Gets the additional values for the RsAvg Act measurement.
        /// </summary>
        /// <value>
        /// An IValuesLteAdditional that holds the additional values for the RsAvg Act measurement. The values are only available if the extra-parameter was set with the
        /// trace measurement request. In this case the IValuesLteAdditional holds the values with a valid name, otherwise name = unused.
        /// If no data is available never null will returned, instead name and values are empty lists. To determine if the object is valid you have
        /// to call IValuesLteAdditional.Name.Count()
        /// </value>
        public IValuesLteAdditional RsAvgActAdditional
        {
            // This is the row-independent lookup for RsAvgAct. The short-circuit avoids calling
            // GetTrace when the trace is missing.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.RsAvgAct) != false && _traceCollection.GetTrace(TraceTypes.RsAvgAct).ValuesLteAdditional != null ? _traceCollection.GetTrace(TraceTypes.RsAvgAct).ValuesLteAdditional : new ValuesLteAdditional(); }
        }

        /// <summary>
        /// Gets Trace for the RsMax Act measurement.
        /// </summary>
        /// <value>
        /// The trace object representing the RsMax Act measurement. Is never null. To determine if
        /// the object is valide you have to call Trace.Count().
        /// </value>
        public ITraceValueLte RsMaxAct
        {
            // This reads row _rowIndex of RsMaxAct, with a new placeholder when the trace is
            // unavailable.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.RsMaxAct) == false ? CreateNew() : (ITraceValueLte)_traceCollection.GetTrace(TraceTypes.RsMaxAct)[_rowIndex]; }
        }

        /// <summary>
        /// Gets the additional values for the RsMax Act measurement.
        /// </summary>
        /// <value>
        /// An IValuesLteAdditional that holds the additional values for the RsMax Act measurement. The values are only available if the extra-parameter was set with the
        /// trace measurement request. In this case the IValuesLteAdditional holds the values with a valid name, otherwise name = unused.
        /// If no data is available never null will returned, instead name and values are empty lists. To determine if the object is valid you have
        /// to call IValuesLteAdditional.Name.Count()
        /// </value>
        public IValuesLteAdditional RsMaxActAdditional
        {
            // The additional values for RsMaxAct are shared by every row. Absent or null values
            // give a new ValuesLteAdditional.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.RsMaxAct) != false && _traceCollection.GetTrace(TraceTypes.RsMaxAct).ValuesLteAdditional != null ? _traceCollection.GetTrace(TraceTypes.RsMaxAct).ValuesLteAdditional : new ValuesLteAdditional(); }
        }

        /// <summary>
        /// Gets Trace for the RsSum Act measurement.
        /// </summary>
        /// <value>
        /// The trace object representing the RsSum Act measurement. Is never null. To determine if
        /// the object is valide you have to call Trace.Count().
        /// </value>
        public ITraceValueLte RsSumAct
        {
            // This reads row _rowIndex of RsSumAct. The availability check does not cover the row
            // range.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.RsSumAct) == false ? CreateNew() : (ITraceValueLte)_traceCollection.GetTrace(TraceTypes.RsSumAct)[_rowIndex]; }
        }

        /// <summary>
        /// Gets the additional values for the RsSum Act measurement.
        /// </summary>
        /// <value>
        /// An IValuesLteAdditional that holds the additional values for the RsSum Act measurement. The values are only available if the extra-parameter was set with the
        /// trace measurement request. In this case the IValuesLteAdditional holds the values with a valid name, otherwise name = unused.
        /// If no data is available never null will returned, instead name and values are empty lists. To determine if the object is valid you have
        /// to call IValuesLteAdditional.Name.Count()
        /// </value>
        public IValuesLteAdditional RsSumActAdditional
        {
            // This is keyed on RsSumAct, matching its getter. The result is never null.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.RsSumAct) != false && _traceCollection.GetTrace(TraceTypes.RsSumAct).ValuesLteAdditional != null ? _traceCollection.GetTrace(TraceTypes.RsSumAct).ValuesLteAdditional : new ValuesLteAdditional(); }
        }

        /// <summary>
        /// Gets Trace for the SSS Act measurement.
        /// </summary>
        /// <value>
        /// The trace object representing the SSS Act measurement. Is never null. To determine if
        /// the object is valide you have to call Trace.Count().
        /// </value>
        public ITraceValueLte SssAct
        {
            // This reads row _rowIndex of SssAct, with a new placeholder when the trace is
            // missing.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.SssAct) == false ? CreateNew() : (ITraceValueLte)_traceCollection.GetTrace(TraceTypes.SssAct)[_rowIndex]; }
        }

        /// <summary>
        /// Gets the additional values for the Sss Act measurement.
        /// </summary>
        /// <value>
        /// An IValuesLteAdditional that holds the additional values for the SSS Act measurement. The values are only available if the extra-parameter was set with the
        /// trace measurement request. In this case the IValuesLteAdditional holds the values with a valid name, otherwise name = unused.
        /// If no data is available never null will returned, instead name and values are empty lists. To determine if the object is valid you have
        /// to call IValuesLteAdditional.Name.Count()
        /// </value>
        public IValuesLteAdditional SssActAdditional
        {
            // These are the trace-level additional values for SssAct. They are the same for all
            // rows and are replaced when absent or null.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.SssAct) != false && _traceCollection.GetTrace(TraceTypes.SssAct).ValuesLteAdditional != null ? _traceCollection.GetTrace(TraceTypes.SssAct).ValuesLteAdditional : new ValuesLteAdditional(); }
        }

        /// <summary>
        /// Gets Trace for the PSS Avg measurement.
        /// </summary>
        /// <value>
        /// The trace object representing the PSS Avg measurement. Is never null. To determine if
        /// the object is valide you have to call Trace.Count().
        /// </value>
        public ITraceValueLte PssAvg
        {
            // This reads row _rowIndex of PssAvg. A missing PssAvg trace gives a fresh
            // TraceValueLte, never null.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.PssAvg) == false ? CreateNew() : (ITraceValueLte)_traceCollection.GetTrace(TraceTypes.PssAvg)[_rowIndex]; }
        }

        /// <summary>
        /// Gets the additional values for the PSS Avg measurement.
        /// </summary>
        /// <value>
        /// An IValuesLteAdditional that holds the additional values for the PSS Avg measurement. The values are only available if the extra-parameter was set with the
        /// trace measurement request. In this case the IValuesLteAdditional holds the values with a valid name, otherwise name = unused.
        /// If no data is available never null will returned, instead name and values are empty lists. To determine if the object is valid you have
        /// to call IValuesLteAdditional.Name.Count()
        /// </value>
        public IValuesLteAdditional PssAvgAdditional
        {
            // This is the row-independent lookup for PssAvg. GetTrace is skipped when the trace is
            // unavailable.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.PssAvg) != false && _traceCollection.GetTrace(TraceTypes.PssAvg).ValuesLteAdditional != null ? _traceCollection.GetTrace(TraceTypes.PssAvg).ValuesLteAdditional : new ValuesLteAdditional(); }
        }

        /// <summary>
        /// Gets Trace for the Rs0 Avg measurement.
        /// </summary>
        /// <value>
        /// The trace object representing the Rs0 Avg measurement. Is never null. To determine if
        /// the object is valide you have to call Trace.Count().
        /// </value>
        public ITraceValueLte Rs0Avg
        {
            // This reads row _rowIndex of Rs0Avg. Only the availability of the trace is tested.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.Rs0Avg) == false ? CreateNew() : (ITraceValueLte)_traceCollection.GetTrace(TraceTypes.Rs0Avg)[_rowIndex]; }
        }

        /// <summary>
        /// Gets the additional values for the Rs0 Avg measurement.
        /// </summary>
        /// <value>
        /// An IValuesLteAdditional that holds the additional values for the Rs0 Avg measurement. The values are only available if the extra-parameter was set with the
        /// trace measurement request. In this case the IValuesLteAdditional holds the values with a valid name, otherwise name = unused.
        /// If no data is available never null will returned, instead name and values are empty lists. To determine if the object is valid you have
        /// to call IValuesLteAdditional.Name.Count()
        /// </value>
        public IValuesLteAdditional Rs0AvgAdditional
        {
            // These are the additional values for Rs0Avg. They are shared by every row, and a new
            // ValuesLteAdditional is returned when absent or null.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.Rs0Avg) != false && _traceCollection.GetTrace(TraceTypes.Rs0Avg).ValuesLteAdditional != null ? _traceCollection.GetTrace(TraceTypes.Rs0Avg).ValuesLteAdditional : new ValuesLteAdditional(); }
        }

        /// <summary>
        /// Gets Trace for the Rs1 Avg measurement.
        /// </summary>
        /// <value>
        /// The trace object representing the Rs1 Avg measurement. Is never null. To determine if
        /// the object is valide you have to call Trace.Count().
        /// </value>
        public ITraceValueLte Rs1Avg
        {
            // This reads row _rowIndex of Rs1Avg, with a new placeholder when the trace is
            // unavailable.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.Rs1Avg) == false ? CreateNew() : (ITraceValueLte)_traceCollection.GetTrace(TraceTypes.Rs1Avg)[_rowIndex]; }
        }

        /// <summary>
        /// Gets the additional values for the Rs1 Avg measurement.
        /// </summary>
        /// <value>
        /// An IValuesLteAdditional that holds the additional values for the Rs1 Avg measurement. The values are only available if the extra-parameter was set with the
        /// trace measurement request. In this case the IValuesLteAdditional holds the values with a valid name, otherwise name = unused.
        /// If no data is available never null will returned, instead name and values are empty lists. To determine if the object is valid you have
        /// to call IValuesLteAdditional.Name.Count()
        /// </value>
        public IValuesLteAdditional Rs1AvgAdditional
        {
            // This is keyed on Rs1Avg and must stay paired with the Rs1Avg getter. The result does
            // not depend on the row.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.Rs1Avg) != false && _traceCollection.GetTrace(TraceTypes.Rs1Avg).ValuesLteAdditional != null ? _traceCollection.GetTrace(TraceTypes.Rs1Avg).ValuesLteAdditional : new ValuesLteAdditional(); }
        }

        /// <summary>
        /// Gets Trace for the Rs2 Avg measurement.
        /// </summary>
        /// <value>
        /// The trace object representing the Rs2 Avg measurement. Is never null. To determine if
        /// the object is valide you have to call Trace.Count().
        /// </value>
        public ITraceValueLte Rs2Avg
        {
            // This reads row _rowIndex of Rs2Avg. The fallback covers a missing trace, not a short
            // one.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.Rs2Avg) == false ? CreateNew() : (ITraceValueLte)_traceCollection.GetTrace(TraceTypes.Rs2Avg)[_rowIndex]; }
        }

        /// <summary>
        /// Gets the additional values for the Rs2 Avg measurement.
        /// </summary>
        /// <value>
        /// An IValuesLteAdditional that holds the additional values for the Rs2 Avg measurement. The values are only available if the extra-parameter was set with the
        /// trace measurement request. In this case the IValuesLteAdditional holds the values with a valid name, otherwise name = unused.
        /// If no data is available never null will returned, instead name and values are empty lists. To determine if the object is valid you have
        /// to call IValuesLteAdditional.Name.Count()
        /// </value>
        public IValuesLteAdditional Rs2AvgAdditional
        {
            // These are the trace-level additional values for Rs2Avg. They are never null.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.Rs2Avg) != false && _traceCollection.GetTrace(TraceTypes.Rs2Avg).ValuesLteAdditional != null ? _traceCollection.GetTrace(TraceTypes.Rs2Avg).ValuesLteAdditional : new ValuesLteAdditional(); }
        }

        /// <summary>
        /// Gets Trace for the Rs3 Avg measurement.
        /// </summary>
        /// <value>
        /// The trace object representing the Rs3 Avg measurement. Is never null. To determine if
        /// the object is valide you have to call Trace.Count().
        /// </value>
        public ITraceValueLte Rs3Avg
        {
            // This reads row _rowIndex of Rs3Avg, with a fresh TraceValueLte when the trace is
            // missing.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.Rs3Avg) == false ? CreateNew() : (ITraceValueLte)_traceCollection.GetTrace(TraceTypes.Rs3Avg)[_rowIndex]; }
        }

        /// <summary>
        /// Gets the additional values for the Rs3 Avg measurement.
        /// </summary>
        /// <value>
        /// An IValuesLteAdditional that holds the additional values for the Rs3 Avg measurement. The values are only available if the extra-parameter was set with the
        /// trace measurement request. In this case the IValuesLteAdditional holds the values with a valid name, otherwise name = unused.
        /// If no data is available never null will returned, instead name and values are empty lists. To determine if the object is valid you have
        /// to call IValuesLteAdditional.Name.Count()
        /// </value>
        public IValuesLteAdditional Rs3AvgAdditional
        {
            // This is the row-independent lookup for Rs3Avg. A null ValuesLteAdditional is
            // replaced by a new one.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.Rs3Avg) != false && _traceCollection.GetTrace(TraceTypes.Rs3Avg).ValuesLteAdditional != null ? _traceCollection.GetTrace(TraceTypes.Rs3Avg).ValuesLteAdditional : new ValuesLteAdditional(); }
        }

        /// <summary>
        /// Gets Trace for the RsAvg Avg measurement.
        /// </summary>
        /// <value>
        /// The trace object representing the RsAvg Avg measurement. Is never null. To determine if
        /// the object is valide you have to call Trace.Count().
        /// </value>
        public ITraceValueLte RsAvgAvg
        {
            // This reads row _rowIndex of RsAvgAvg. The cast expects an ITraceValueLte element.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.RsAvgAvg) == false ? CreateNew() : (ITraceValueLte)_traceCollection.GetTrace(TraceTypes.RsAvgAvg)[_rowIndex]; }
        }

        /// <summary>
        /// Gets the additional values for the RsAvg Avg measurement.
        /// </summary>
        /// <value>
        /// An IValuesLteAdditional that holds the additional values for the RsAvg Avg measurement. The values are only available if the extra-parameter was set with the
        /// trace measurement request. In this case the IValuesLteAdditional holds the values with a valid name, otherwise name = unused.
        /// If no data is available never null will returned, instead name and values are empty lists. To determine if the object is valid you have
        /// to call IValuesLteAdditional.Name.Count()
        /// </value>
        public IValuesLteAdditional RsAvgAvgAdditional
        {
            // The additional values for RsAvgAvg are the same for every row, and a new object is
            // returned when absent.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.RsAvgAvg) != false && _traceCollection.GetTrace(TraceTypes.RsAvgAvg).ValuesLteAdditional != null ? _traceCollection.GetTrace(TraceTypes.RsAvgAvg).ValuesLteAdditional : new ValuesLteAdditional(); }
        }

        /// <summary>
        /// Gets Trace for the RsMax Avg measurement.
        /// </summary>
        /// <value>
        /// The trace object representing the RsMax Avg measurement. Is never null. To determine if
        /// the object is valide you have to call Trace.Count().
        /// </value>
        public ITraceValueLte RsMaxAvg
        {
            // This reads row _rowIndex of RsMaxAvg, with a new placeholder when the trace is
            // unavailable.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.RsMaxAvg) == false ? CreateNew() : (ITraceValueLte)_traceCollection.GetTrace(TraceTypes.RsMaxAvg)[_rowIndex]; }
        }

        /// <summary>
        /// Gets the additional values for the RsMax Avg measurement.
        /// </summary>
        /// <value>
        /// An IValuesLteAdditional that holds the additional values for the RsMax Avg measurement. The values are only available if the extra-parameter was set with the
        /// trace measurement request. In this case the IValuesLteAdditional holds the values with a valid name, otherwise name = unused.
        /// If no data is available never null will returned, instead name and values are empty lists. To determine if the object is valid you have
        /// to call IValuesLteAdditional.Name.Count()
        /// </value>
        public IValuesLteAdditional RsMaxAvgAdditional
        {
            // This is keyed on RsMaxAvg, matching its getter. It short-circuits before GetTrace
            // when the trace is missing.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.RsMaxAvg) != false && _traceCollection.GetTrace(TraceTypes.RsMaxAvg).ValuesLteAdditional != null ? _traceCollection.GetTrace(TraceTypes.RsMaxAvg).ValuesLteAdditional : new ValuesLteAdditional(); }
        }

        /// <summary>
        /// Gets Trace for the RsSum Avg measurement.
        /// </summary>
        /// <value>
        /// The trace object representing the RsSum Avg measurement. Is never null. To determine if
        /// the object is valide you have to call Trace.Count().
        /// </value>
        public ITraceValueLte RsSumAvg
        {
            // This reads row _rowIndex of RsSumAvg. Only the trace's availability decides the
            // fallback.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.RsSumAvg) == false ? CreateNew() : (ITraceValueLte)_traceCollection.GetTrace(TraceTypes.RsSumAvg)[_rowIndex]; }
        }

        /// <summary>
        /// Gets the additional values for the RsSum Avg measurement.
        /// </summary>
        /// <value>
        /// An IValuesLteAdditional that holds the additional values for the RsSum Avg measurement. The values are only available if the extra-parameter was set with the
        /// trace measurement request. In this case the IValuesLteAdditional holds the values with a valid name, otherwise name = unused.
        /// If no data is available never null will returned, instead name and values are empty lists. To determine if the object is valid you have
        /// to call IValuesLteAdditional.Name.Count()
        /// </value>
        public IValuesLteAdditional RsSumAvgAdditional
        {
            // These are the trace-level additional values for RsSumAvg. They are shared by all
            // rows and are never null.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.RsSumAvg) != false && _traceCollection.GetTrace(TraceTypes.RsSumAvg).ValuesLteAdditional != null ? _traceCollection.GetTrace(TraceTypes.RsSumAvg).ValuesLteAdditional : new ValuesLteAdditional(); }
        }

        /// <summary>
        /// Gets Trace for the SSS Avg measurement.
        /// </summary>
        /// <value>
        /// The trace object representing the SSS Avg measurement. Is never null. To determine if
        /// the object is valide you have to call Trace.Count().
        /// </value>
        public ITraceValueLte SssAvg
        {
            // This reads row _rowIndex of SssAvg, with a fresh TraceValueLte when the trace is
            // missing.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.SssAvg) == false ? CreateNew() : (ITraceValueLte)_traceCollection.GetTrace(TraceTypes.SssAvg)[_rowIndex]; }
        }

        /// <summary>
        /// Gets the additional values for the Sss Avg measurement.
        /// </summary>
        /// <value>
        /// An IValuesLteAdditional that holds the additional values for the SSS Avg measurement. The values are only available if the extra-parameter was set with the
        /// trace measurement request. In this case the IValuesLteAdditional holds the values with a valid name, otherwise name = unused.
        /// If no data is available never null will returned, instead name and values are empty lists. To determine if the object is valid you have
        /// to call IValuesLteAdditional.Name.Count()
        /// </value>
        public IValuesLteAdditional SssAvgAdditional
        {
            // This is the row-independent lookup for SssAvg. A missing trace or a null value both
            // give a new ValuesLteAdditional.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.SssAvg) != false && _traceCollection.GetTrace(TraceTypes.SssAvg).ValuesLteAdditional != null ? _traceCollection.GetTrace(TraceTypes.SssAvg).ValuesLteAdditional : new ValuesLteAdditional(); }
        }

        /// <summary>
        /// Gets Trace for the PSS Max measurement.
        /// </summary>
        /// <value>
        /// The trace object representing the PSS Max measurement. Is never null. To determine if
        /// the object is valide you have to call Trace.Count().
        /// </value>
        public ITraceValueLte PssMax
        {
            // This reads row _rowIndex of PssMax. The result is never null, and the placeholder is
            // a new instance on each read.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.PssMax) == false ? CreateNew() : (ITraceValueLte)_traceCollection.GetTrace(TraceTypes.PssMax)[_rowIndex]; }
        }

        /// <summary>
        /// Gets the additional values for the PSS Max measurement.
        /// </summary>
        /// <value>
        /// An IValuesLteAdditional that holds the additional values for the PSS Max measurement. The values are only available if the extra-parameter was set with the
        /// trace measurement request. In this case the IValuesLteAdditional holds the values with a valid name, otherwise name = unused.
        /// If no data is available never null will returned, instead name and values are empty lists. To determine if the object is valid you have
        /// to call IValuesLteAdditional.Name.Count()
        /// </value>
        public IValuesLteAdditional PssMaxAdditional
        {
            // These are the additional values for PssMax. They are read from the whole trace, so
            // every row returns the same values.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.PssMax) != false && _traceCollection.GetTrace(TraceTypes.PssMax).ValuesLteAdditional != null ? _traceCollection.GetTrace(TraceTypes.PssMax).ValuesLteAdditional : new ValuesLteAdditional(); }
        }

        /// <summary>
        /// Gets Trace for the Rs0 Max measurement.
        /// </summary>
        /// <value>
        /// The trace object representing the Rs0 Max measurement. Is never null. To determine if
        /// the object is valide you have to call Trace.Count().
        /// </value>
        public ITraceValueLte Rs0Max
        {
            // This reads row _rowIndex of Rs0Max. The availability check does not guard the row
            // index.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.Rs0Max) == false ? CreateNew() : (ITraceValueLte)_traceCollection.GetTrace(TraceTypes.Rs0Max)[_rowIndex]; }
        }

        /// <summary>
        /// Gets the additional values for the Rs0 Max measurement.
        /// </summary>
        /// <value>
        /// An IValuesLteAdditional that holds the additional values for the Rs0 Max measurement. The values are only available if the extra-parameter was set with the
        /// trace measurement request. In this case the IValuesLteAdditional holds the values with a valid name, otherwise name = unused.
        /// If no data is available never null will returned, instead name and values are empty lists. To determine if the object is valid you have
        /// to call IValuesLteAdditional.Name.Count()
        /// </value>
        public IValuesLteAdditional Rs0MaxAdditional
        {
            // This is keyed on Rs0Max and must match the Rs0Max getter. A new ValuesLteAdditional
            // is returned when absent or null.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.Rs0Max) != false && _traceCollection.GetTrace(TraceTypes.Rs0Max).ValuesLteAdditional != null ? _traceCollection.GetTrace(TraceTypes.Rs0Max).ValuesLteAdditional : new ValuesLteAdditional(); }
        }

        /// <summary>
        /// Gets Trace for the Rs1 Max measurement.
        /// </summary>
        /// <value>
        /// The trace object representing the Rs1 Max measurement. Is never null. To determine if
        /// the object is valide you have to call Trace.Count().
        /// </value>
        public ITraceValueLte Rs1Max
        {
            // This reads row _rowIndex of Rs1Max, with a new placeholder when the trace is
            // unavailable.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.Rs1Max) == false ? CreateNew() : (ITraceValueLte)_traceCollection.GetTrace(TraceTypes.Rs1Max)[_rowIndex]; }
        }

        /// <summary>
        /// Gets the additional values for the Rs1 Max measurement.
        /// </summary>
        /// <value>
        /// An IValuesLteAdditional that holds the additional values for the Rs1 Max measurement. The values are only available if the extra-parameter was set with the
        /// trace measurement request. In this case the IValuesLteAdditional holds the values with a valid name, otherwise name = unused.
        /// If no data is available never null will returned, instead name and values are empty lists. To determine if the object is valid you have
        /// to call IValuesLteAdditional.Name.Count()
        /// </value>
        public IValuesLteAdditional Rs1MaxAdditional
        {
            // These are the trace-level additional values for Rs1Max. They are the same for all
            // rows.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.Rs1Max) != false && _traceCollection.GetTrace(TraceTypes.Rs1Max).ValuesLteAdditional != null ? _traceCollection.GetTrace(TraceTypes.Rs1Max).ValuesLteAdditional : new ValuesLteAdditional(); }
        }

        /// <summary>
        /// Gets Trace for the Rs2 Max measurement.
        /// </summary>
        /// <value>
        /// The trace object representing the Rs2 Max measurement. Is never null. To determine if
        /// the object is valide you have to call Trace.Count().
        /// </value>
        public ITraceValueLte Rs2Max
        {
            // This reads row _rowIndex of Rs2Max. A missing trace yields a fresh TraceValueLte.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.Rs2Max) == false ? CreateNew() : (ITraceValueLte)_traceCollection.GetTrace(TraceTypes.Rs2Max)[_rowIndex]; }
        }

        /// <summary>
        /// Gets the additional values for the Rs2 Max measurement.
        /// </summary>
        /// <value>
        /// An IValuesLteAdditional that holds the additional values for the Rs2 Max measurement. The values are only available if the extra-parameter was set with the
        /// trace measurement request. In this case the IValuesLteAdditional holds the values with a valid name, otherwise name = unused.
        /// If no data is available never null will returned, instead name and values are empty lists. To determine if the object is valid you have
        /// to call IValuesLteAdditional.Name.Count()
        /// </value>
        public IValuesLteAdditional Rs2MaxAdditional
        {
            // This is the row-independent lookup for Rs2Max. GetTrace is not reached when the
            // trace is unavailable.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.Rs2Max) != false && _traceCollection.GetTrace(TraceTypes.Rs2Max).ValuesLteAdditional != null ? _traceCollection.GetTrace(TraceTypes.Rs2Max).ValuesLteAdditional : new ValuesLteAdditional(); }
        }

        /// <summary>
        /// Gets Trace for the Rs3 Max measurement.
        /// </summary>
        /// <value>
        /// The trace object representing the Rs3 Max measurement. Is never null. To determine if
        /// the object is valide you have to call Trace.Count().
        /// </value>
        public ITraceValueLte Rs3Max
        {
            // This reads row _rowIndex of Rs3Max. The cast requires an ITraceValueLte element.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.Rs3Max) == false ? CreateNew() : (ITraceValueLte)_traceCollection.GetTrace(TraceTypes.Rs3Max)[_rowIndex]; }
        }

        /// <summary>
        /// Gets the additional values for the Rs3 Max measurement.
        /// </summary>
        /// <value>
        /// An IValuesLteAdditional that holds the additional values for the Rs3 Max measurement. The values are only available if the extra-parameter was set with the
        /// trace measurement request. In this case the IValuesLteAdditional holds the values with a valid name, otherwise name = unused.
        /// If no data is available never null will returned, instead name and values are empty lists. To determine if the object is valid you have
        /// to call IValuesLteAdditional.Name.Count()
        /// </value>
        public IValuesLteAdditional Rs3MaxAdditional
        {
            // The additional values for Rs3Max are shared by every row, and null is never
            // returned.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.Rs3Max) != false && _traceCollection.GetTrace(TraceTypes.Rs3Max).ValuesLteAdditional != null ? _traceCollection.GetTrace(TraceTypes.Rs3Max).ValuesLteAdditional : new ValuesLteAdditional(); }
        }

        /// <summary>
        /// Gets Trace for the RsAvg Max measurement.
        /// </summary>
        /// <value>
        /// The trace object representing the RsAvg Max measurement. Is never null. To determine if
        /// the object is valide you have to call Trace.Count().
        /// </value>
        public ITraceValueLte RsAvgMax
        {
            // This reads row _rowIndex of RsAvgMax, with a new placeholder when the trace is
            // missing.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.RsAvgMax) == false ? CreateNew() : (ITraceValueLte)_traceCollection.GetTrace(TraceTypes.RsAvgMax)[_rowIndex]; }
        }

        /// <summary>
        /// Gets the additional values for the RsAvg Max measurement.
        /// </summary>
        /// <value>
        /// An IValuesLteAdditional that holds the additional values for the RsAvg Max measurement. The values are only available if the extra-parameter was set with the
        /// trace measurement request. In this case the IValuesLteAdditional holds the values with a valid name, otherwise name = unused.
        /// If no data is available never null will returned, instead name and values are empty lists. To determine if the object is valid you have
        /// to call IValuesLteAdditional.Name.Count()
        /// </value>
        public IValuesLteAdditional RsAvgMaxAdditional
        {
            // This is keyed on RsAvgMax, matching its getter. Absent or null values give a new
            // ValuesLteAdditional.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.RsAvgMax) != false && _traceCollection.GetTrace(TraceTypes.RsAvgMax).ValuesLteAdditional != null ? _traceCollection.GetTrace(TraceTypes.RsAvgMax).ValuesLteAdditional : new ValuesLteAdditional(); }
        }

        /// <summary>
        /// Gets Trace for the RsMax Max measurement.
        /// </summary>
        /// <value>
        /// The trace object representing the RsMax Max measurement. Is never null. To determine if
        /// the object is valide you have to call Trace.Count().
        /// </value>
        public ITraceValueLte RsMaxMax
        {
            // This reads row _rowIndex of RsMaxMax. Only the availability of the trace is tested.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.RsMaxMax) == false ? CreateNew() : (ITraceValueLte)_traceCollection.GetTrace(TraceTypes.RsMaxMax)[_rowIndex]; }
        }

        /// <summary>
        /// Gets the additional values for the RsMax Max measurement.
        /// </summary>
        /// <value>
        /// An IValuesLteAdditional that holds the additional values for the RsMax Max measurement. The values are only available if the extra-parameter was set with the
        /// trace measurement request. In this case the IValuesLteAdditional holds the values with a valid name, otherwise name = unused.
        /// If no data is available never null will returned, instead name and values are empty lists. To determine if the object is valid you have
        /// to call IValuesLteAdditional.Name.Count()
        /// </value>
        public IValuesLteAdditional RsMaxMaxAdditional
        {
            // These are the trace-level additional values for RsMaxMax. They do not depend on
            // _rowIndex.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.RsMaxMax) != false && _traceCollection.GetTrace(TraceTypes.RsMaxMax).ValuesLteAdditional != null ? _traceCollection.GetTrace(TraceTypes.RsMaxMax).ValuesLteAdditional : new ValuesLteAdditional(); }
        }

        /// <summary>
        /// Gets Trace for the RsSum Max measurement.
        /// </summary>
        /// <value>
        /// The trace object representing the RsSum Max measurement. Is never null. To determine if
        /// the object is valide you have to call Trace.Count().
        /// </value>
        public ITraceValueLte RsSumMax
        {
            // This reads row _rowIndex of RsSumMax, with a fresh TraceValueLte when the trace is
            // unavailable.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.RsSumMax) == false ? CreateNew() : (ITraceValueLte)_traceCollection.GetTrace(TraceTypes.RsSumMax)[_rowIndex]; }
        }

        /// <summary>
        /// Gets the additional values for the RsSum Max measurement.
        /// </summary>
        /// <value>
        /// An IValuesLteAdditional that holds the additional values for the RsSum Max measurement. The values are only available if the extra-parameter was set with the
        /// trace measurement request. In this case the IValuesLteAdditional holds the values with a valid name, otherwise name = unused.
        /// If no data is available never null will returned, instead name and values are empty lists. To determine if the object is valid you have
        /// to call IValuesLteAdditional.Name.Count()
        /// </value>
        public IValuesLteAdditional RsSumMaxAdditional
        {
            // This is the row-independent lookup for RsSumMax. A null ValuesLteAdditional is
            // replaced by a new one.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.RsSumMax) != false && _traceCollection.GetTrace(TraceTypes.RsSumMax).ValuesLteAdditional != null ? _traceCollection.GetTrace(TraceTypes.RsSumMax).ValuesLteAdditional : new ValuesLteAdditional(); }
        }

        /// <summary>
        /// Gets Trace for the SSS Max measurement.
        /// </summary>
        /// <value>
        /// The trace object representing the SSS Max measurement. Is never null. To determine if
        /// the object is valide you have to call Trace.Count().
        /// </value>
        public ITraceValueLte SssMax
        {
            // This reads row _rowIndex of SssMax. The fallback covers a missing trace, not a short
            // one.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.SssMax) == false ? CreateNew() : (ITraceValueLte)_traceCollection.GetTrace(TraceTypes.SssMax)[_rowIndex]; }
        }

        /// <summary>
        /// Gets the additional values for the Sss Max measurement.
        /// </summary>
        /// <value>
        /// An IValuesLteAdditional that holds the additional values for the SSS Max measurement. The values are only available if the extra-parameter was set with the
        /// trace measurement request. In this case the IValuesLteAdditional holds the values with a valid name, otherwise name = unused.
        /// If no data is available never null will returned, instead name and values are empty lists. To determine if the object is valid you have
        /// to call IValuesLteAdditional.Name.Count()
        /// </value>
        public IValuesLteAdditional SssMaxAdditional
        {
            // These are the additional values for SssMax. They are the same for all rows and are
            // never null.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.SssMax) != false && _traceCollection.GetTrace(TraceTypes.SssMax).ValuesLteAdditional != null ? _traceCollection.GetTrace(TraceTypes.SssMax).ValuesLteAdditional : new ValuesLteAdditional(); }
        }

        /// <summary>
        /// Gets Trace for the PSS Min measurement.
        /// </summary>
        /// <value>
        /// The trace object representing the PSS Min measurement. Is never null. To determine if
        /// the object is valide you have to call Trace.Count().
        /// </value>
        public ITraceValueLte PssMin
        {
            // This reads row _rowIndex of PssMin, with a new placeholder when the trace is
            // missing.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.PssMin) == false ? CreateNew() : (ITraceValueLte)_traceCollection.GetTrace(TraceTypes.PssMin)[_rowIndex]; }
        }

        /// <summary>
        /// Gets the additional values for the PSS Min measurement.
        /// </summary>
        /// <value>
        /// An IValuesLteAdditional that holds the additional values for the PSS Min measurement. The values are only available if the extra-parameter was set with the
        /// trace measurement request. In this case the IValuesLteAdditional holds the values with a valid name, otherwise name = unused.
        /// If no data is available never null will returned, instead name and values are empty lists. To determine if the object is valid you have
        /// to call IValuesLteAdditional.Name.Count()
        /// </value>
        public IValuesLteAdditional PssMinAdditional
        {
            // This is keyed on PssMin and must stay paired with the PssMin getter. The result does
            // not depend on the row.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.PssMin) != false && _traceCollection.GetTrace(TraceTypes.PssMin).ValuesLteAdditional != null ? _traceCollection.GetTrace(TraceTypes.PssMin).ValuesLteAdditional : new ValuesLteAdditional(); }
        }

        /// <summary>
        /// Gets Trace for the Rs0 Min measurement.
        /// </summary>
        /// <value>
        /// The trace object representing the Rs0 Min measurement. Is never null. To determine if
        /// the object is valide you have to call Trace.Count().
        /// </value>
        public ITraceValueLte Rs0Min
        {
            // This reads row _rowIndex of Rs0Min. The availability check does not cover the row
            // range.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.Rs0Min) == false ? CreateNew() : (ITraceValueLte)_traceCollection.GetTrace(TraceTypes.Rs0Min)[_rowIndex]; }
        }

        /// <summary>
        /// Gets the additional values for the Rs0 Min measurement.
        /// </summary>
        /// <value>
        /// An IValuesLteAdditional that holds the additional values for the Rs0 Min measurement. The values are only available if the extra-parameter was set with the
        /// trace measurement request. In this case the IValuesLteAdditional holds the values with a valid name, otherwise name = unused.
        /// If no data is available never null will returned, instead name and values are empty lists. To determine if the object is valid you have
        /// to call IValuesLteAdditional.Name.Count()
        /// </value>
        public IValuesLteAdditional Rs0MinAdditional
        {
            // These are the trace-level additional values for Rs0Min. A new object is returned
            // when they are absent or null.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.Rs0Min) != false && _traceCollection.GetTrace(TraceTypes.Rs0Min).ValuesLteAdditional != null ? _traceCollection.GetTrace(TraceTypes.Rs0Min).ValuesLteAdditional : new ValuesLteAdditional(); }
        }

        /// <summary>
        /// Gets Trace for the Rs1 Min measurement.
        /// </summary>
        /// <value>
        /// The trace object representing the Rs1 Min measurement. Is never null. To determine if
        /// the object is valide you have to call Trace.Count().
        /// </value>
        public ITraceValueLte Rs1Min
        {
            // This reads row _rowIndex of Rs1Min, with a fresh TraceValueLte when the trace is
            // unavailable.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.Rs1Min) == false ? CreateNew() : (ITraceValueLte)_traceCollection.GetTrace(TraceTypes.Rs1Min)[_rowIndex]; }
        }

        /// <summary>
        /// Gets the additional values for the Rs1 Min measurement.
        /// </summary>
        /// <value>
        /// An IValuesLteAdditional that holds the additional values for the Rs1 Min measurement. The values are only available if the extra-parameter was set with the
        /// trace measurement request. In this case the IValuesLteAdditional holds the values with a valid name, otherwise name = unused.
        /// If no data is available never null will returned, instead name and values are empty lists. To determine if the object is valid you have
        /// to call IValuesLteAdditional.Name.Count()
        /// </value>
        public IValuesLteAdditional Rs1MinAdditional
        {
            // This is the row-independent lookup for Rs1Min. It short-circuits before GetTrace for
            // a missing trace.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.Rs1Min) != false && _traceCollection.GetTrace(TraceTypes.Rs1Min).ValuesLteAdditional != null ? _traceCollection.GetTrace(TraceTypes.Rs1Min).ValuesLteAdditional : new ValuesLteAdditional(); }
        }

        /// <summary>
        /// Gets Trace for the Rs2 Min measurement.
        /// </summary>
        /// <value>
        /// The trace object representing the Rs2 Min measurement. Is never null. To determine if
        /// the object is valide you have to call Trace.Count().
        /// </value>
        public ITraceValueLte Rs2Min
        {
            // This reads row _rowIndex of Rs2Min. The cast expects an ITraceValueLte element.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.Rs2Min) == false ? CreateNew() : (ITraceValueLte)_traceCollection.GetTrace(TraceTypes.Rs2Min)[_rowIndex]; }
        }

        /// <summary>
        /// Gets the additional values for the Rs2 Min measurement.
        /// </summary>
        /// <value>
        /// An IValuesLteAdditional that holds the additional values for the Rs2 Min measurement. The values are only available if the extra-parameter was set with the
        /// trace measurement request. In this case the IValuesLteAdditional holds the values with a valid name, otherwise name = unused.
        /// If no data is available never null will returned, instead name and values are empty lists. To determine if the object is valid you have
        /// to call IValuesLteAdditional.Name.Count()
        /// </value>
        public IValuesLteAdditional Rs2MinAdditional
        {
            // The additional values for Rs2Min are shared by every row and are never null.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.Rs2Min) != false && _traceCollection.GetTrace(TraceTypes.Rs2Min).ValuesLteAdditional != null ? _traceCollection.GetTrace(TraceTypes.Rs2Min).ValuesLteAdditional : new ValuesLteAdditional(); }
        }

        /// <summary>
        /// Gets Trace for the Rs3 Min measurement.
        /// </summary>
        /// <value>
        /// The trace object representing the Rs3 Min measurement. Is never null. To determine if
        /// the object is valide you have to call Trace.Count().
        /// </value>
        public ITraceValueLte Rs3Min
        {
            // This reads row _rowIndex of Rs3Min, with a new placeholder when the trace is
            // missing.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.Rs3Min) == false ? CreateNew() : (ITraceValueLte)_traceCollection.GetTrace(TraceTypes.Rs3Min)[_rowIndex]; }
        }

        /// <summary>
        /// Gets the additional values for the Rs3 Min measurement.
        /// </summary>
        /// <value>
        /// An IValuesLteAdditional that holds the additional values for the Rs3 Min measurement. The values are only available if the extra-parameter was set with the
        /// trace measurement request. In this case the IValuesLteAdditional holds the values with a valid name, otherwise name = unused.
        /// If no data is available never null will returned, instead name and values are empty lists. To determine if the object is valid you have
        /// to call IValuesLteAdditional.Name.Count()
        /// </value>
        public IValuesLteAdditional Rs3MinAdditional
        {
            // This is keyed on Rs3Min, matching its getter. Absent or null values give a new
            // ValuesLteAdditional.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.Rs3Min) != false && _traceCollection.GetTrace(TraceTypes.Rs3Min).ValuesLteAdditional != null ? _traceCollection.GetTrace(TraceTypes.Rs3Min).ValuesLteAdditional : new ValuesLteAdditional(); }
        }

        /// <summary>
        /// Gets Trace for the RsAvg Min measurement.
        /// </summary>
        /// <value>
        /// The trace object representing the RsAvg Min measurement. Is never null. To determine if
        /// the object is valide you have to call Trace.Count().
        /// </value>
        public ITraceValueLte RsAvgMin
        {
            // This reads row _rowIndex of RsAvgMin. Only the availability of the trace decides the
            // fallback.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.RsAvgMin) == false ? CreateNew() : (ITraceValueLte)_traceCollection.GetTrace(TraceTypes.RsAvgMin)[_rowIndex]; }
        }

        /// <summary>
        /// Gets the additional values for the RsAvg Min measurement.
        /// </summary>
        /// <value>
        /// An IValuesLteAdditional that holds the additional values for the RsAvg Min measurement. The values are only available if the extra-parameter was set with the
        /// trace measurement request. In this case the IValuesLteAdditional holds the values with a valid name, otherwise name = unused.
        /// If no data is available never null will returned, instead name and values are empty lists. To determine if the object is valid you have
        /// to call IValuesLteAdditional.Name.Count()
        /// </value>
        public IValuesLteAdditional RsAvgMinAdditional
        {
            // These are the trace-level additional values for RsAvgMin. They are the same for all
            // rows.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.RsAvgMin) != false && _traceCollection.GetTrace(TraceTypes.RsAvgMin).ValuesLteAdditional != null ? _traceCollection.GetTrace(TraceTypes.RsAvgMin).ValuesLteAdditional : new ValuesLteAdditional(); }
        }

        /// <summary>
        /// Gets Trace for the RsMax Min measurement.
        /// </summary>
        /// <value>
        /// The trace object representing the RsMax Min measurement. Is never null. To determine if
        /// the object is valide you have to call Trace.Count().
        /// </value>
        public ITraceValueLte RsMaxMin
        {
            // This reads row _rowIndex of RsMaxMin, with a fresh TraceValueLte when the trace is
            // unavailable.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.RsMaxMin) == false ? CreateNew() : (ITraceValueLte)_traceCollection.GetTrace(TraceTypes.RsMaxMin)[_rowIndex]; }
        }

        /// <summary>
        /// Gets the additional values for the RsMax Min measurement.
        /// </summary>
        /// <value>
        /// An IValuesLteAdditional that holds the additional values for the RsMax Min measurement. The values are only available if the extra-parameter was set with the
        /// trace measurement request. In this case the IValuesLteAdditional holds the values with a valid name, otherwise name = unused.
        /// If no data is available never null will returned, instead name and values are empty lists. To determine if the object is valid you have
        /// to call IValuesLteAdditional.Name.Count()
        /// </value>
        public IValuesLteAdditional RsMaxMinAdditional
        {
            // This is the row-independent lookup for RsMaxMin. A null value is replaced by a new
            // ValuesLteAdditional.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.RsMaxMin) != false && _traceCollection.GetTrace(TraceTypes.RsMaxMin).ValuesLteAdditional != null ? _traceCollection.GetTrace(TraceTypes.RsMaxMin).ValuesLteAdditional : new ValuesLteAdditional(); }
        }

        /// <summary>
        /// Gets Trace for the RsSum Min measurement.
        /// </summary>
        /// <value>
        /// The trace object representing the RsSum Min measurement. Is never null. To determine if
        /// the object is valide you have to call Trace.Count().
        /// </value>
        public ITraceValueLte RsSumMin
        {
            // This reads row _rowIndex of RsSumMin. The fallback does not cover an out-of-range
            // row.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.RsSumMin) == false ? CreateNew() : (ITraceValueLte)_traceCollection.GetTrace(TraceTypes.RsSumMin)[_rowIndex]; }
        }

        /// <summary>
        /// Gets the additional values for the RsSum Min measurement.
        /// </summary>
        /// <value>
        /// An IValuesLteAdditional that holds the additional values for the RsSum Min measurement. The values are only available if the extra-parameter was set with the
        /// trace measurement request. In this case the IValuesLteAdditional holds the values with a valid name, otherwise name = unused.
        /// If no data is available never null will returned, instead name and values are empty lists. To determine if the object is valid you have
        /// to call IValuesLteAdditional.Name.Count()
        /// </value>
        public IValuesLteAdditional RsSumMinAdditional
        {
            // These are the additional values for RsSumMin. They are shared by every row and never
            // null.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.RsSumMin) != false && _traceCollection.GetTrace(TraceTypes.RsSumMin).ValuesLteAdditional != null ? _traceCollection.GetTrace(TraceTypes.RsSumMin).ValuesLteAdditional : new ValuesLteAdditional(); }
        }

        /// <summary>
        /// Gets Trace for the SSS Min measurement.
        /// </summary>
        /// <value>
        /// The trace object representing the SSS Min measurement. Is never null. To determine if
        /// the object is valide you have to call Trace.Count().
        /// </value>
        public ITraceValueLte SssMin
        {
            // This reads row _rowIndex of SssMin, with a new placeholder when the trace is
            // missing.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.SssMin) == false ? CreateNew() : (ITraceValueLte)_traceCollection.GetTrace(TraceTypes.SssMin)[_rowIndex]; }
        }

        /// <summary>
        /// Gets the additional values for the Sss Min measurement.
        /// </summary>
        /// <value>
        /// An IValuesLteAdditional that holds the additional values for the SSS Min measurement. The values are only available if the extra-parameter was set with the
        /// trace measurement request. In this case the IValuesLteAdditional holds the values with a valid name, otherwise name = unused.
        /// If no data is available never null will returned, instead name and values are empty lists. To determine if the object is valid you have
        /// to call IValuesLteAdditional.Name.Count()
        /// </value>
        public IValuesLteAdditional SssMinAdditional
        {
            // This is keyed on SssMin and must match the SssMin getter. The result does not depend
            // on _rowIndex.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.SssMin) != false && _traceCollection.GetTrace(TraceTypes.SssMin).ValuesLteAdditional != null ? _traceCollection.GetTrace(TraceTypes.SssMin).ValuesLteAdditional : new ValuesLteAdditional(); }
        }

        /// <summary>
        /// Gets Trace for the PSS MnA measurement.
        /// </summary>
        /// <value>
        /// The trace object representing the PSS MnA measurement. Is never null. To determine if
        /// the object is valide you have to call Trace.Count().
        /// </value>
        public ITraceValueLte PssMnA
        {
            // This reads row _rowIndex of PssMnA. A missing trace yields a fresh TraceValueLte,
            // never null.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.PssMnA) == false ? CreateNew() : (ITraceValueLte)_traceCollection.GetTrace(TraceTypes.PssMnA)[_rowIndex]; }
        }

        /// <summary>
        /// Gets the additional values for the PSS MnA measurement.
        /// </summary>
        /// <value>
        /// An IValuesLteAdditional that holds the additional values for the PSS MnA measurement. The values are only available if the extra-parameter was set with the
        /// trace measurement request. In this case the IValuesLteAdditional holds the values with a valid name, otherwise name = unused.
        /// If no data is available never null will returned, instead name and values are empty lists. To determine if the object is valid you have
        /// to call IValuesLteAdditional.Name.Count()
        /// </value>
        public IValuesLteAdditional PssMnAAdditional
        {
            // These are the trace-level additional values for PssMnA. A new ValuesLteAdditional is
            // returned when they are absent or null.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.PssMnA) != false && _traceCollection.GetTrace(TraceTypes.PssMnA).ValuesLteAdditional != null ? _traceCollection.GetTrace(TraceTypes.PssMnA).ValuesLteAdditional : new ValuesLteAdditional(); }
        }

        /// <summary>
        /// Gets Trace for the Rs0 MnA measurement.
        /// </summary>
        /// <value>
        /// The trace object representing the Rs0 MnA measurement. Is never null. To determine if
        /// the object is valide you have to call Trace.Count().
        /// </value>
        public ITraceValueLte Rs0MnA
        {
            // This reads row _rowIndex of Rs0MnA. Only the availability of the trace is tested.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.Rs0MnA) == false ? CreateNew() : (ITraceValueLte)_traceCollection.GetTrace(TraceTypes.Rs0MnA)[_rowIndex]; }
        }

        /// <summary>
        /// Gets the additional values for the Rs0 MnA measurement.
        /// </summary>
        /// <value>
        /// An IValuesLteAdditional that holds the additional values for the Rs0 MnA measurement. The values are only available if the extra-parameter was set with the
        /// trace measurement request. In this case the IValuesLteAdditional holds the values with a valid name, otherwise name = unused.
        /// If no data is available never null will returned, instead name and values are empty lists. To determine if the object is valid you have
        /// to call IValuesLteAdditional.Name.Count()
        /// </value>
        public IValuesLteAdditional Rs0MnAAdditional
        {
            // This is the row-independent lookup for Rs0MnA. GetTrace is skipped when the trace is
            // unavailable.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.Rs0MnA) != false && _traceCollection.GetTrace(TraceTypes.Rs0MnA).ValuesLteAdditional != null ? _traceCollection.GetTrace(TraceTypes.Rs0MnA).ValuesLteAdditional : new ValuesLteAdditional(); }
        }

        /// <summary>
        /// Gets Trace for the Rs1 MnA measurement.
        /// </summary>
        /// <value>
        /// The trace object representing the Rs1 MnA measurement. Is never null. To determine if
        /// the object is valide you have to call Trace.Count().
        /// </value>
        public ITraceValueLte Rs1MnA
        {
            // This reads row _rowIndex of Rs1MnA, with a new placeholder when the trace is
            // missing.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.Rs1MnA) == false ? CreateNew() : (ITraceValueLte)_traceCollection.GetTrace(TraceTypes.Rs1MnA)[_rowIndex]; }
        }

        /// <summary>
        /// Gets the additional values for the Rs1 MnA measurement.
        /// </summary>
        /// <value>
        /// An IValuesLteAdditional that holds the additional values for the Rs1 MnA measurement. The values are only available if the extra-parameter was set with the
        /// trace measurement request. In this case the IValuesLteAdditional holds the values with a valid name, otherwise name = unused.
        /// If no data is available never null will returned, instead name and values are empty lists. To determine if the object is valid you have
        /// to call IValuesLteAdditional.Name.Count()
        /// </value>
        public IValuesLteAdditional Rs1MnAAdditional
        {
            // The additional values for Rs1MnA are the same for all rows and are never null.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.Rs1MnA) != false && _traceCollection.GetTrace(TraceTypes.Rs1MnA).ValuesLteAdditional != null ? _traceCollection.GetTrace(TraceTypes.Rs1MnA).ValuesLteAdditional : new ValuesLteAdditional(); }
        }

        /// <summary>
        /// Gets Trace for the Rs2 MnA measurement.
        /// </summary>
        /// <value>
        /// The trace object representing the Rs2 MnA measurement. Is never null. To determine if
        /// the object is valide you have to call Trace.Count().
        /// </value>
        public ITraceValueLte Rs2MnA
        {
            // This reads row _rowIndex of Rs2MnA. The cast requires an ITraceValueLte element.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.Rs2MnA) == false ? CreateNew() : (ITraceValueLte)_traceCollection.GetTrace(TraceTypes.Rs2MnA)[_rowIndex]; }
        }

        /// <summary>
        /// Gets the additional values for the Rs2 MnA measurement.
        /// </summary>
        /// <value>
        /// An IValuesLteAdditional that holds the additional values for the Rs2 MnA measurement. The values are only available if the extra-parameter was set with the
        /// trace measurement request. In this case the IValuesLteAdditional holds the values with a valid name, otherwise name = unused.
        /// If no data is available never null will returned, instead name and values are empty lists. To determine if the object is valid you have
        /// to call IValuesLteAdditional.Name.Count()
        /// </value>
        public IValuesLteAdditional Rs2MnAAdditional
        {
            // This is keyed on Rs2MnA, matching its getter. Absent or null values give a new
            // ValuesLteAdditional.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.Rs2MnA) != false && _traceCollection.GetTrace(TraceTypes.Rs2MnA).ValuesLteAdditional != null ? _traceCollection.GetTrace(TraceTypes.Rs2MnA).ValuesLteAdditional : new ValuesLteAdditional(); }
        }

        /// <summary>
        /// Gets Trace for the Rs3 MnA measurement.
        /// </summary>
        /// <value>
        /// The trace object representing the Rs3 MnA measurement. Is never null. To determine if
        /// the object is valide you have to call Trace.Count().
        /// </value>
        public ITraceValueLte Rs3MnA
        {
            // This reads row _rowIndex of Rs3MnA, with a fresh TraceValueLte when the trace is
            // unavailable.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.Rs3MnA) == false ? CreateNew() : (ITraceValueLte)_traceCollection.GetTrace(TraceTypes.Rs3MnA)[_rowIndex]; }
        }

        /// <summary>
        /// Gets the additional values for the Rs3 MnA measurement.
        /// </summary>
        /// <value>
        /// An IValuesLteAdditional that holds the additional values for the Rs3 MnA measurement. The values are only available if the extra-parameter was set with the
        /// trace measurement request. In this case the IValuesLteAdditional holds the values with a valid name, otherwise name = unused.
        /// If no data is available never null will returned, instead name and values are empty lists. To determine if the object is valid you have
        /// to call IValuesLteAdditional.Name.Count()
        /// </value>
        public IValuesLteAdditional Rs3MnAAdditional
        {
            // These are the trace-level additional values for Rs3MnA. They do not depend on the
            // row.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.Rs3MnA) != false && _traceCollection.GetTrace(TraceTypes.Rs3MnA).ValuesLteAdditional != null ? _traceCollection.GetTrace(TraceTypes.Rs3MnA).ValuesLteAdditional : new ValuesLteAdditional(); }
        }

        /// <summary>
        /// Gets Trace for the RsAvg MnA measurement.
        /// </summary>
        /// <value>
        /// The trace object representing the RsAvg MnA measurement. Is never null. To determine if
        /// the object is valide you have to call Trace.Count().
        /// </value>
        public ITraceValueLte RsAvgMnA
        {
            // This reads row _rowIndex of RsAvgMnA. The fallback covers a missing trace, not a
            // short one.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.RsAvgMnA) == false ? CreateNew() : (ITraceValueLte)_traceCollection.GetTrace(TraceTypes.RsAvgMnA)[_rowIndex]; }
        }

        /// <summary>
        /// Gets the additional values for the RsAvg MnA measurement.
        /// </summary>
        /// <value>
        /// An IValuesLteAdditional that holds the additional values for the RsAvg MnA measurement. The values are only available if the extra-parameter was set with the
        /// trace measurement request. In this case the IValuesLteAdditional holds the values with a valid name, otherwise name = unused.
        /// If no data is available never null will returned, instead name and values are empty lists. To determine if the object is valid you have
        /// to call IValuesLteAdditional.Name.Count()
        /// </value>
        public IValuesLteAdditional RsAvgMnAAdditional
        {
            // This is the row-independent lookup for RsAvgMnA. A null value is replaced by a new
            // one.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.RsAvgMnA) != false && _traceCollection.GetTrace(TraceTypes.RsAvgMnA).ValuesLteAdditional != null ? _traceCollection.GetTrace(TraceTypes.RsAvgMnA).ValuesLteAdditional : new ValuesLteAdditional(); }
        }

        /// <summary>
        /// Gets Trace for the RsMax MnA measurement.
        /// </summary>
        /// <value>
        /// The trace object representing the RsMax MnA measurement. Is never null. To determine if
        /// the object is valide you have to call Trace.Count().
        /// </value>
        public ITraceValueLte RsMaxMnA
        {
            // This reads row _rowIndex of RsMaxMnA, with a new placeholder when the trace is
            // missing.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.RsMaxMnA) == false ? CreateNew() : (ITraceValueLte)_traceCollection.GetTrace(TraceTypes.RsMaxMnA)[_rowIndex]; }
        }

        /// <summary>
        /// Gets the additional values for the RsMax MnA measurement.
        /// </summary>
        /// <value>
        /// An IValuesLteAdditional that holds the additional values for the RsMax MnA measurement. The values are only available if the extra-parameter was set with the
        /// trace measurement request. In this case the IValuesLteAdditional holds the values with a valid name, otherwise name = unused.
        /// If no data is available never null will returned, instead name and values are empty lists. To determine if the object is valid you have
        /// to call IValuesLteAdditional.Name.Count()
        /// </value>
        public IValuesLteAdditional RsMaxMnAAdditional
        {
            // These are the additional values for RsMaxMnA. They are shared by every row and never
            // null.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.RsMaxMnA) != false && _traceCollection.GetTrace(TraceTypes.RsMaxMnA).ValuesLteAdditional != null ? _traceCollection.GetTrace(TraceTypes.RsMaxMnA).ValuesLteAdditional : new ValuesLteAdditional(); }
        }

        /// <summary>
        /// Gets Trace for the RsSum MnA measurement.
        /// </summary>
        /// <value>
        /// The trace object representing the RsSum MnA measurement. Is never null. To determine if
        /// the object is valide you have to call Trace.Count().
        /// </value>
        public ITraceValueLte RsSumMnA
        {
            // This reads row _rowIndex of RsSumMnA. The availability check does not guard the row
            // index.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.RsSumMnA) == false ? CreateNew() : (ITraceValueLte)_traceCollection.GetTrace(TraceTypes.RsSumMnA)[_rowIndex]; }
        }

        /// <summary>
        /// Gets the additional values for the RsSum MnA measurement.
        /// </summary>
        /// <value>
        /// An IValuesLteAdditional that holds the additional values for the RsSum MnA measurement. The values are only available if the extra-parameter was set with the
        /// trace measurement request. In this case the IValuesLteAdditional holds the values with a valid name, otherwise name = unused.
        /// If no data is available never null will returned, instead name and values are empty lists. To determine if the object is valid you have
        /// to call IValuesLteAdditional.Name.Count()
        /// </value>
        public IValuesLteAdditional RsSumMnAAdditional
        {
            // This is keyed on RsSumMnA and must stay paired with its getter. A new object is
            // returned when the values are absent.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.RsSumMnA) != false && _traceCollection.GetTrace(TraceTypes.RsSumMnA).ValuesLteAdditional != null ? _traceCollection.GetTrace(TraceTypes.RsSumMnA).ValuesLteAdditional : new ValuesLteAdditional(); }
        }

        /// <summary>
        /// Gets Trace for the SSS MnA measurement.
        /// </summary>
        /// <value>
        /// The trace object representing the SSS MnA measurement. Is never null. To determine if
        /// the object is valide you have to call Trace.Count().
        /// </value>
        public ITraceValueLte SssMnA
        {
            // This reads row _rowIndex of SssMnA, with a fresh TraceValueLte when the trace is
            // unavailable.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.SssMnA) == false ? CreateNew() : (ITraceValueLte)_traceCollection.GetTrace(TraceTypes.SssMnA)[_rowIndex]; }
        }

        /// <summary>
        /// Gets the additional values for the Sss MnA measurement.
        /// </summary>
        /// <value>
        /// An IValuesLteAdditional that holds the additional values for the SSS MnA measurement. The values are only available if the extra-parameter was set with the
        /// trace measurement request. In this case the IValuesLteAdditional holds the values with a valid name, otherwise name = unused.
        /// If no data is available never null will returned, instead name and values are empty lists. To determine if the object is valid you have
        /// to call IValuesLteAdditional.Name.Count()
        /// </value>
        public IValuesLteAdditional SssMnAAdditional
        {
            // These are the trace-level additional values for SssMnA. They are the same for all
            // rows.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.SssMnA) != false && _traceCollection.GetTrace(TraceTypes.SssMnA).ValuesLteAdditional != null ? _traceCollection.GetTrace(TraceTypes.SssMnA).ValuesLteAdditional : new ValuesLteAdditional(); }
        }

        /// <summary>
        /// Gets Trace for the PSS MxA measurement.
        /// </summary>
        /// <value>
        /// The trace object representing the PSS MxA measurement. Is never null. To determine if
        /// the object is valide you have to call Trace.Count().
        /// </value>
        public ITraceValueLte PssMxA
        {
            // This reads row _rowIndex of PssMxA. A missing trace gives a new placeholder, never
            // null.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.PssMxA) == false ? CreateNew() : (ITraceValueLte)_traceCollection.GetTrace(TraceTypes.PssMxA)[_rowIndex]; }
        }

        /// <summary>
        /// Gets the additional values for the PSS MxA measurement.
        /// </summary>
        /// <value>
        /// An IValuesLteAdditional that holds the additional values for the PSS MxA measurement. The values are only available if the extra-parameter was set with the
        /// trace measurement request. In this case the IValuesLteAdditional holds the values with a valid name, otherwise name = unused.
        /// If no data is available never null will returned, instead name and values are empty lists. To determine if the object is valid you have
        /// to call IValuesLteAdditional.Name.Count()
        /// </value>
        public IValuesLteAdditional PssMxAAdditional
        {
            // This is the row-independent lookup for PssMxA. It short-circuits before GetTrace
            // when the trace is missing.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.PssMxA) != false && _traceCollection.GetTrace(TraceTypes.PssMxA).ValuesLteAdditional != null ? _traceCollection.GetTrace(TraceTypes.PssMxA).ValuesLteAdditional : new ValuesLteAdditional(); }
        }

        /// <summary>
        /// Gets Trace for the Rs0 MxA measurement.
        /// </summary>
        /// <value>
        /// The trace object representing the Rs0 MxA measurement. Is never null. To determine if
        /// the object is valide you have to call Trace.Count().
        /// </value>
        public ITraceValueLte Rs0MxA
        {
            // This reads row _rowIndex of Rs0MxA. Only the availability of the trace decides the
            // fallback.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.Rs0MxA) == false ? CreateNew() : (ITraceValueLte)_traceCollection.GetTrace(TraceTypes.Rs0MxA)[_rowIndex]; }
        }

        /// <summary>
        /// Gets the additional values for the Rs0 MxA measurement.
        /// </summary>
        /// <value>
        /// An IValuesLteAdditional that holds the additional values for the Rs0 MxA measurement. The values are only available if the extra-parameter was set with the
        /// trace measurement request. In this case the IValuesLteAdditional holds the values with a valid name, otherwise name = unused.
        /// If no data is available never null will returned, instead name and values are empty lists. To determine if the object is valid you have
        /// to call IValuesLteAdditional.Name.Count()
        /// </value>
        public IValuesLteAdditional Rs0MxAAdditional
        {
            // The additional values for Rs0MxA are shared by every row. Absent or null values give
            // a new ValuesLteAdditional.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.Rs0MxA) != false && _traceCollection.GetTrace(TraceTypes.Rs0MxA).ValuesLteAdditional != null ? _traceCollection.GetTrace(TraceTypes.Rs0MxA).ValuesLteAdditional : new ValuesLteAdditional(); }
        }

        /// <summary>
        /// Gets Trace for the Rs1 MxA measurement.
        /// </summary>
        /// <value>
        /// The trace object representing the Rs1 MxA measurement. Is never null. To determine if
        /// the object is valide you have to call Trace.Count().
        /// </value>
        public ITraceValueLte Rs1MxA
        {
            // This reads row _rowIndex of Rs1MxA, with a fresh TraceValueLte when the trace is
            // missing.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.Rs1MxA) == false ? CreateNew() : (ITraceValueLte)_traceCollection.GetTrace(TraceTypes.Rs1MxA)[_rowIndex]; }
        }

        /// <summary>
        /// Gets the additional values for the Rs1 MxA measurement.
        /// </summary>
        /// <value>
        /// An IValuesLteAdditional that holds the additional values for the Rs1 MxA measurement. The values are only available if the extra-parameter was set with the
        /// trace measurement request. In this case the IValuesLteAdditional holds the values with a valid name, otherwise name = unused.
        /// If no data is available never null will returned, instead name and values are empty lists. To determine if the object is valid you have
        /// to call IValuesLteAdditional.Name.Count()
        /// </value>
        public IValuesLteAdditional Rs1MxAAdditional
        {
            // This is keyed on Rs1MxA, matching its getter. The result does not depend on
            // _rowIndex.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.Rs1MxA) != false && _traceCollection.GetTrace(TraceTypes.Rs1MxA).ValuesLteAdditional != null ? _traceCollection.GetTrace(TraceTypes.Rs1MxA).ValuesLteAdditional : new ValuesLteAdditional(); }
        }

        /// <summary>
        /// Gets Trace for the Rs2 MxA measurement.
        /// </summary>
        /// <value>
        /// The trace object representing the Rs2 MxA measurement. Is never null. To determine if
        /// the object is valide you have to call Trace.Count().
        /// </value>
        public ITraceValueLte Rs2MxA
        {
            // This reads row _rowIndex of Rs2MxA. The cast expects an ITraceValueLte element.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.Rs2MxA) == false ? CreateNew() : (ITraceValueLte)_traceCollection.GetTrace(TraceTypes.Rs2MxA)[_rowIndex]; }
        }

        /// <summary>
        /// Gets the additional values for the Rs2 MxA measurement.
        /// </summary>
        /// <value>
        /// An IValuesLteAdditional that holds the additional values for the Rs2 MxA measurement. The values are only available if the extra-parameter was set with the
        /// trace measurement request. In this case the IValuesLteAdditional holds the values with a valid name, otherwise name = unused.
        /// If no data is available never null will returned, instead name and values are empty lists. To determine if the object is valid you have
        /// to call IValuesLteAdditional.Name.Count()
        /// </value>
        public IValuesLteAdditional Rs2MxAAdditional
        {
            // These are the trace-level additional values for Rs2MxA. They are never null.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.Rs2MxA) != false && _traceCollection.GetTrace(TraceTypes.Rs2MxA).ValuesLteAdditional != null ? _traceCollection.GetTrace(TraceTypes.Rs2MxA).ValuesLteAdditional : new ValuesLteAdditional(); }
        }

        /// <summary>
        /// Gets Trace for the Rs3 MxA measurement.
        /// </summary>
        /// <value>
        /// The trace object representing the Rs3 MxA measurement. Is never null. To determine if
        /// the object is valide you have to call Trace.Count().
        /// </value>
        public ITraceValueLte Rs3MxA
        {
            // This reads row _rowIndex of Rs3MxA, with a new placeholder when the trace is
            // unavailable.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.Rs3MxA) == false ? CreateNew() : (ITraceValueLte)_traceCollection.GetTrace(TraceTypes.Rs3MxA)[_rowIndex]; }
        }

        /// <summary>
        /// Gets the additional values for the Rs3 MxA measurement.
        /// </summary>
        /// <value>
        /// An IValuesLteAdditional that holds the additional values for the Rs3 MxA measurement. The values are only available if the extra-parameter was set with the
        /// trace measurement request. In this case the IValuesLteAdditional holds the values with a valid name, otherwise name = unused.
        /// If no data is available never null will returned, instead name and values are empty lists. To determine if the object is valid you have
        /// to call IValuesLteAdditional.Name.Count()
        /// </value>
        public IValuesLteAdditional Rs3MxAAdditional
        {
            // This is the row-independent lookup for Rs3MxA. A null value is replaced by a new
            // ValuesLteAdditional.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.Rs3MxA) != false && _traceCollection.GetTrace(TraceTypes.Rs3MxA).ValuesLteAdditional != null ? _traceCollection.GetTrace(TraceTypes.Rs3MxA).ValuesLteAdditional : new ValuesLteAdditional(); }
        }

        /// <summary>
        /// Gets Trace for the RsAvg MxA measurement.
        /// </summary>
        /// <value>
        /// The trace object representing the RsAvg MxA measurement. Is never null. To determine if
        /// the object is valide you have to call Trace.Count().
        /// </value>
        public ITraceValueLte RsAvgMxA
        {
            // This reads row _rowIndex of RsAvgMxA. The fallback does not cover an out-of-range
            // row.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.RsAvgMxA) == false ? CreateNew() : (ITraceValueLte)_traceCollection.GetTrace(TraceTypes.RsAvgMxA)[_rowIndex]; }
        }

        /// <summary>
        /// Gets the additional values for the RsAvg MxA measurement.
        /// </summary>
        /// <value>
        /// An IValuesLteAdditional that holds the additional values for the RsAvg MxA measurement. The values are only available if the extra-parameter was set with the
        /// trace measurement request. In this case the IValuesLteAdditional holds the values with a valid name, otherwise name = unused.
        /// If no data is available never null will returned, instead name and values are empty lists. To determine if the object is valid you have
        /// to call IValuesLteAdditional.Name.Count()
        /// </value>
        public IValuesLteAdditional RsAvgMxAAdditional
        {
            // These are the additional values for RsAvgMxA. They are the same for all rows.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.RsAvgMxA) != false && _traceCollection.GetTrace(TraceTypes.RsAvgMxA).ValuesLteAdditional != null ? _traceCollection.GetTrace(TraceTypes.RsAvgMxA).ValuesLteAdditional : new ValuesLteAdditional(); }
        }

        /// <summary>
        /// Gets Trace for the RsMax MxA measurement.
        /// </summary>
        /// <value>
        /// The trace object representing the RsMax MxA measurement. Is never null. To determine if
        /// the object is valide you have to call Trace.Count().
        /// </value>
        public ITraceValueLte RsMaxMxA
        {
            // This reads row _rowIndex of RsMaxMxA, with a fresh TraceValueLte when the trace is
            // missing.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.RsMaxMxA) == false ? CreateNew() : (ITraceValueLte)_traceCollection.GetTrace(TraceTypes.RsMaxMxA)[_rowIndex]; }
        }

        /// <summary>
        /// Gets the additional values for the RsMax MxA measurement.
        /// </summary>
        /// <value>
        /// An IValuesLteAdditional that holds the additional values for the RsMax MxA measurement. The values are only available if the extra-parameter was set with the
        /// trace measurement request. In this case the IValuesLteAdditional holds the values with a valid name, otherwise name = unused.
        /// If no data is available never null will returned, instead name and values are empty lists. To determine if the object is valid you have
        /// to call IValuesLteAdditional.Name.Count()
        /// </value>
        public IValuesLteAdditional RsMaxMxAAdditional
        {
            // This is keyed on RsMaxMxA and must match its getter. Absent or null values give a
            // new ValuesLteAdditional.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.RsMaxMxA) != false && _traceCollection.GetTrace(TraceTypes.RsMaxMxA).ValuesLteAdditional != null ? _traceCollection.GetTrace(TraceTypes.RsMaxMxA).ValuesLteAdditional : new ValuesLteAdditional(); }
        }

        /// <summary>
        /// Gets Trace for the RsSum MxA measurement.
        /// </summary>
        /// <value>
        /// The trace object representing the RsSum MxA measurement. Is never null. To determine if
        /// the object is valide you have to call Trace.Count().
        /// </value>
        public ITraceValueLte RsSumMxA
        {
            // This reads row _rowIndex of RsSumMxA. Only the availability of the trace is tested.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.RsSumMxA) == false ? CreateNew() : (ITraceValueLte)_traceCollection.GetTrace(TraceTypes.RsSumMxA)[_rowIndex]; }
        }

        /// <summary>
        /// Gets the additional values for the RsSum MxA measurement.
        /// </summary>
        /// <value>
        /// An IValuesLteAdditional that holds the additional values for the RsSum MxA measurement. The values are only available if the extra-parameter was set with the
        /// trace measurement request. In this case the IValuesLteAdditional holds the values with a valid name, otherwise name = unused.
        /// If no data is available never null will returned, instead name and values are empty lists. To determine if the object is valid you have
        /// to call IValuesLteAdditional.Name.Count()
        /// </value>
        public IValuesLteAdditional RsSumMxAAdditional
        {
            // These are the trace-level additional values for RsSumMxA. They are shared by every
            // row and never null.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.RsSumMxA) != false && _traceCollection.GetTrace(TraceTypes.RsSumMxA).ValuesLteAdditional != null ? _traceCollection.GetTrace(TraceTypes.RsSumMxA).ValuesLteAdditional : new ValuesLteAdditional(); }
        }

        /// <summary>
        /// Gets Trace for the SSS MxA measurement.
        /// </summary>
        /// <value>
        /// The trace object representing the SSS MxA measurement. Is never null. To determine if
        /// the object is valide you have to call Trace.Count().
        /// </value>
        public ITraceValueLte SssMxA
        {
            // This reads row _rowIndex of SssMxA, with a new placeholder when the trace is
            // unavailable.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.SssMxA) == false ? CreateNew() : (ITraceValueLte)_traceCollection.GetTrace(TraceTypes.SssMxA)[_rowIndex]; }
        }

        /// <summary>
        /// Gets the additional values for the Sss MxA measurement.
        /// </summary>
        /// <value>
        /// An IValuesLteAdditional that holds the additional values for the SSS MxA measurement. The values are only available if the extra-parameter was set with the
        /// trace measurement request. In this case the IValuesLteAdditional holds the values with a valid name, otherwise name = unused.
        /// If no data is available never null will returned, instead name and values are empty lists. To determine if the object is valid you have
        /// to call IValuesLteAdditional.Name.Count()
        /// </value>
        public IValuesLteAdditional SssMxAAdditional
        {
            // This is the row-independent lookup for SssMxA. GetTrace is skipped when the trace is
            // missing.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.SssMxA) != false && _traceCollection.GetTrace(TraceTypes.SssMxA).ValuesLteAdditional != null ? _traceCollection.GetTrace(TraceTypes.SssMxA).ValuesLteAdditional : new ValuesLteAdditional(); }
        }

        /// <summary>
        /// Gets Trace for the STD LTE measurement.
        /// </summary>
        /// <value>
        /// The trace object representing the STD LTE measurement. Is never null. To determine if
        /// the object is valide you have to call Trace.Count().
        /// </value>
        public ITraceValueLte StdLte
        {
            // The StdLte trace stands apart from the PSS, RS and SSS groups, but it follows the
            // same availability-then-index pattern. A missing StdLte trace gives a new
            // placeholder.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.StdLte) == false ? CreateNew() : (ITraceValueLte)_traceCollection.GetTrace(TraceTypes.StdLte)[_rowIndex]; }
        }

        /// <summary>
        /// Gets the additional values for the STD LTE measurement.
        /// </summary>
        /// <value>
        /// An IValuesLteAdditional that holds the additional values for the STD LTE measurement. The values are only available if the extra-parameter was set with the
        /// trace measurement request. In this case the IValuesLteAdditional holds the values with a valid name, otherwise name = unused.
        /// If no data is available never null will returned, instead name and values are empty lists. To determine if the object is valid you have
        /// to call IValuesLteAdditional.Name.Count()
        /// </value>
        public IValuesLteAdditional StdLteAdditional
        {
            // This is trace-level data for StdLte and does not depend on the row. A missing trace
            // and a null ValuesLteAdditional both produce a new ValuesLteAdditional.
            get { return _traceCollection.IsTraceAvailable(TraceTypes.StdLte) != false && _traceCollection.GetTrace(TraceTypes.StdLte).ValuesLteAdditional != null ? _traceCollection.GetTrace(TraceTypes.StdLte).ValuesLteAdditional : new ValuesLteAdditional(); }
        }

        /// <summary>
        /// Provides the ITraceValueLte for the given TraceTypes for the actual row.
        /// </summary>
        /// <param name="aTraceType">
        /// Type of the trace.
        /// </param>
        /// <value>
        /// The read only trace value lte.
        /// </value>
        public ITraceValueLte getValue(TraceTypes aTraceType)
        {
            // Unlike the named properties, no IsTraceAvailable test comes before the lookup, so
            // the CreateNew placeholder never applies here. What an unavailable aTraceType yields
            // depends entirely on GetTrace and its indexer. Callers who rely on a never-null
            // result should test IsTraceAvailable(aTraceType) first or use the matching named
            // property. The same explicit cast applies, so an element that is not an
            // ITraceValueLte throws InvalidCastException.
            return (ITraceValueLte)_traceCollection.GetTrace(aTraceType)[_rowIndex];
        }
    }
}
