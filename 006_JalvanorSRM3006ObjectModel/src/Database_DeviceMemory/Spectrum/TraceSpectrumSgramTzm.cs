/*
 * A spectrum-value trace that also carries an unsigned delta time, fixed at construction.
 * CreateNew returns a fresh instance with the same trace type, overdriven flag and delta time, so
 * whatever the base builds through it keeps all three settings.
 */
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Spectrum.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Spectrum
{
    public class TraceSpectrumSgramTzm : TraceBase<ITraceSpectrumValueTzm>,
                                                 ITraceSpectrumSgramTzm
    {
        private uint _deltaTime;

        public TraceSpectrumSgramTzm(TraceType aTraceType, bool aOverdriven, uint aDeltaTime)
            : base(aTraceType, aOverdriven)
        {
            _deltaTime = aDeltaTime;
        }


        protected override ITraceBase<ITraceSpectrumValueTzm> CreateNew()
        {
            return new TraceSpectrumSgramTzm(Tracetype, Overdriven, DeltaTime);
        }

        public uint DeltaTime
        {

            get { return _deltaTime; }
        }
    }
}
