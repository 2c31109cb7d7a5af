/*
 * A UMTS trace that adds a float total and an optional value/noise-flag pair to its TraceBase.
 * Both are set only through the constructors and read through properties. CreateNew builds a copy
 * with the same trace type, overdrive flag and total, and with its own clone of the pair.
 */
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer.Intefaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Umts.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Umts
{
    public class TraceUmtsAlritra : TraceBase<ITraceUmtsValueTzm>, ITraceUmtsTzm
    {
        private float _total;
        private IValue_NoiseFlag_Pair _analog;

        /// <summary>
        /// Without the extra values, the total starts at 0 and the pair is null.
        /// </summary>
        public TraceUmtsAlritra(TraceType traceType, bool overdriven)
            : this(traceType, overdriven, 0, null)
        {
        }

        public TraceUmtsAlritra(TraceType traceType, bool overdriven, float total, IValue_NoiseFlag_Pair analog)
            : base(traceType, overdriven)
        {
            _total = total;
            _analog = analog;
        }

        protected override ITraceBase<ITraceUmtsValueTzm> CreateNew()
        {
            // A null pair stays null. If Clone returns something that is not an
            // IValue_NoiseFlag_Pair, the as cast also leaves the copy's pair null.
            return new TraceUmtsAlritra(this.Tracetype, this.Overdriven, this.Total, this.Analog != null ? this.Analog.Clone() as IValue_NoiseFlag_Pair : null);
        }
        

        public float Total
        {
            get { return _total; }
        }

        public IValue_NoiseFlag_Pair Analog
        {
            get { return _analog; }
        }
    }
}
