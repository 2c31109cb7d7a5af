using System.Security.Cryptography;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Spectrum.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Spectrum
{
    /// <summary>
    /// Base class with spectrum trace collection.
    /// </summary>
    /// <typeparam name="T">A entry of type <see cref="TraceSpectrumBase"/> .</typeparam>
    /// <typeparam name="U">A trace base value of type <see cref="TraceSpectrumValueBase"/> .</typeparam>
    public abstract class TraceCollectionSpectrumBase<T, U> :
        TraceCollectionTzm<T, U>
        where T : ITraceBase<U>, ITraceSpectrumTzm
        where U : ITraceBaseValue, ITraceSpectrumValueTzm
    {
        /// <summary>
        /// Each concrete spectrum collection must return a new empty instance of its own type,
        /// which the base class uses when cloning.
        /// </summary>
        protected abstract override ITraceCollectionTzm<T, U> CreateNew();
    }
}
