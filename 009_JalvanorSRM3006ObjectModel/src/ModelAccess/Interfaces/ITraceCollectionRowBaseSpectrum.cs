using System;
using Jalvanor.SRM3006.ObjectModel.Model;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces
{
    /// <summary>Interface of an element in the class TraceCollectionSpectrum.
    /// Every trace type has an own property.</summary>
    public interface ITraceCollectionRowBaseSpectrum : ITraceCollectionRowBase, ITraceCollectionRowGeneric<TraceValue, ITraceValue, ITraceCollection, ITraceAsValues>
    {
        /// <summary>Single result Actual.</summary>
        ITraceValueSpectrum Act { get; }
        /// <summary>Single result Average.</summary>
        ITraceValueSpectrum Avg { get; }
        /// <summary>Single result Maximum.</summary>
        ITraceValueSpectrum Max { get; }
        /// <summary>Maxhold result Peak.</summary>
        ITraceValueSpectrum MaxPeak { get; }
        /// <summary>Single result Root mean square.</summary>
        ITraceValueSpectrum MaxRMS { get; }
        /// <summary>Single result Minimum.</summary>
        ITraceValueSpectrum Min { get; }
        /// <summary>Maxhold result Minimum.</summary>
        ITraceValueSpectrum MnA { get; }
        /// <summary>Maxhold result Maximum.</summary>
        ITraceValueSpectrum MxA { get; }
        /// <summary>Single result Peak.</summary>
        ITraceValueSpectrum Peak { get; }
        /// <summary>Single result Root mean square.</summary>
        ITraceValueSpectrum RMS { get; }
        /// <summary>Result Reference.</summary>
        ITraceValueSpectrum Ref { get; }
        /// <summary>Maxhold result Root mean square summed.</summary>
        ITraceValueSpectrum SpA { get; }
        /// <summary>Single result Standard deviation.</summary>
        ITraceValueSpectrum Std { get; }

        /// <summary>Getter returning the result by trace type.</summary>
        /// <param name="aTraceType">Trace type.</param>
        /// <returns>Result of the type.</returns>
        ITraceValueSpectrum getValue(TraceTypes aTraceType);
    }
}
