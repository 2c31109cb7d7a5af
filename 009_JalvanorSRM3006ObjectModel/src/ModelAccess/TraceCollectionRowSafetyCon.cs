/*
 * Presents one row of a Con-type safety trace collection as flat properties. It reads through a
 * TraceCollectionRowBaseSafetyCon built from the collection and row index given to the
 * constructor. Each trace kind (Act, RMS, Max, MxA, Avg, MnA, Min, SpA) yields three properties:
 * the float value, its NoiseFlag and its GroupName. All three are taken from that trace's entry on
 * the row base object every time they are read. Std provides only a value and a group name, and no
 * service or frequency data is exposed here.
 */
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
using Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAccess
{
    public class TraceCollectionRowSafetyCon : ITraceCollectionRowSafetyCon
    {
        /// <summary>
        /// Protected, so derived classes can see the row number; the getters here go through the
        /// row base object and do not use it.
        /// </summary>
        protected int _rowIndex;
        private ITraceCollectionRowBaseSafetyCon _traceCollectionRowBaseSafetyCon;

        public TraceCollectionRowSafetyCon(ITraceCollectionSafetyCon aTraceCollection, int aRowIndex)
        {
            _rowIndex = aRowIndex;
            // The field is only set here, so the collection and index given to the constructor fix
            // the row that every getter reports for the life of this wrapper.
            _traceCollectionRowBaseSafetyCon = new TraceCollectionRowBaseSafetyCon(aTraceCollection, aRowIndex);

        }
        public float Act
        {
            get { return _traceCollectionRowBaseSafetyCon.Act.TraceValue; }
        }
        public NoiseFlag ActNF
        {
            get { return _traceCollectionRowBaseSafetyCon.Act.NoiseFlag; }
        }
        /// <summary>
        /// Read from the Act entry, the same one the value and noise flag above use; each trace
        /// below follows this value, flag, group pattern.
        /// </summary>
        public string ActGroup
        {
            get { return _traceCollectionRowBaseSafetyCon.Act.GroupName; }
        }
        public float RMS
        {
            get { return _traceCollectionRowBaseSafetyCon.RMS.TraceValue; }
        }
        public NoiseFlag RMSNF
        {
            get { return _traceCollectionRowBaseSafetyCon.RMS.NoiseFlag; }
        }
        public string RMSGroup
        {
            get { return _traceCollectionRowBaseSafetyCon.RMS.GroupName; }
        }
        public float Max
        {
            get { return _traceCollectionRowBaseSafetyCon.Max.TraceValue; }
        }
        public NoiseFlag MaxNF
        {
            get { return _traceCollectionRowBaseSafetyCon.Max.NoiseFlag; }
        }
        public string MaxGroup
        {
            get { return _traceCollectionRowBaseSafetyCon.Max.GroupName; }
        }
        public float MxA
        {
            get { return _traceCollectionRowBaseSafetyCon.MxA.TraceValue; }
        }
        public NoiseFlag MxANF
        {
            get { return _traceCollectionRowBaseSafetyCon.MxA.NoiseFlag; }
        }
        public string MxAGroup
        {
            get { return _traceCollectionRowBaseSafetyCon.MxA.GroupName; }
        }
        public float Avg
        {
            get { return _traceCollectionRowBaseSafetyCon.Avg.TraceValue; }
        }
        public NoiseFlag AvgNF
        {
            get { return _traceCollectionRowBaseSafetyCon.Avg.NoiseFlag; }
        }
        public string AvgGroup
        {
            get { return _traceCollectionRowBaseSafetyCon.Avg.GroupName; }
        }

        public float MnA
        {
            get { return _traceCollectionRowBaseSafetyCon.MnA.TraceValue; }
        }
        public NoiseFlag MnANF
        {
            get { return _traceCollectionRowBaseSafetyCon.MnA.NoiseFlag; }
        }
        public string MnAGroup
        {
            get { return _traceCollectionRowBaseSafetyCon.MnA.GroupName; }
        }
        public float Min
        {
            get { return _traceCollectionRowBaseSafetyCon.Min.TraceValue; }
        }
        public NoiseFlag MinNF
        {
            get { return _traceCollectionRowBaseSafetyCon.Min.NoiseFlag; }
        }
        public string MinGroup
        {
            get { return _traceCollectionRowBaseSafetyCon.Min.GroupName; }
        }
        public float SpA
        {
            get { return _traceCollectionRowBaseSafetyCon.SpA.TraceValue; }
        }
        public NoiseFlag SpANF
        {
            get { return _traceCollectionRowBaseSafetyCon.SpA.NoiseFlag; }
        }
        public string SpAGroup
        {
            get { return _traceCollectionRowBaseSafetyCon.SpA.GroupName; }
        }
        public float Std
        {
            get { return _traceCollectionRowBaseSafetyCon.Std.TraceValue; }
        }
        /// <summary>
        /// Std has a group name but, unlike the other traces in this class, no noise flag property.
        /// </summary>
        public string StdGroup
        {
            get { return _traceCollectionRowBaseSafetyCon.Std.GroupName; }
        }
    }
}
