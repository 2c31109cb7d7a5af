/*
 * LTE trace that extends the generic trace base with an analog value/noise-flag pair, a total
 * level, a signal type and a selection flag. All of these are fixed at construction and exposed
 * read-only. CreateNew builds a new trace carrying the same trace type, overdrive state and these
 * four values.
 */
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer.Intefaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Lte.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Lte
{

    public class TraceLteTzm : TraceBase<ITraceLteValueTzm>, ITraceLteTzm
    {
        private IValue_NoiseFlag_Pair _analog;
        private float _total;
        private SignalType _signalType;
        private bool _signalSelected;

        /// <summary>
        /// The short form sets total to 0, analog to null, signal type to Unknown and selection to
        /// false.
        /// </summary>
        public TraceLteTzm(TraceType traceType, bool overdriven):this(traceType, overdriven,0,null, SignalType.Unknown, false)
        { }

        public TraceLteTzm(TraceType traceType, bool overdriven, float total, IValue_NoiseFlag_Pair analog, SignalType aSignalType, bool aSignalSelected)
            : base(traceType, overdriven)
        {
            _analog = analog;
            _total = total;
            _signalType = aSignalType;
            _signalSelected = aSignalSelected;
        }

        protected override ITraceBase<ITraceLteValueTzm> CreateNew()
        {
            // Analog is cloned rather than shared, so the new trace never holds the same pair
            // object, and a null Analog stays null.
            return new TraceLteTzm(this.Tracetype, this.Overdriven, this.Total, this.Analog != null ? this.Analog.Clone() as IValue_NoiseFlag_Pair : null, this.SignalType, this.SignalSelected);
        }

        public IValue_NoiseFlag_Pair Analog
        {
            get { return _analog; }
        }
        
        public float Total
        {
            get { return _total; }
        }

        public bool SignalSelected
        {
            get { return _signalSelected; }
        }

        public SignalType SignalType
        {
            get { return _signalType; }
        }
    }
}
