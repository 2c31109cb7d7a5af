using System;
using Jalvanor.SRM3006.ObjectModel.Model;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces
{
    /// <summary>Interface of an element in the class TraceCollectionSafety.
    /// Every trace type has an own property.</summary>
    public interface ITraceCollectionRowBaseSafety : ITraceCollectionRowBase, ITraceCollectionRowGeneric<TraceValue, ITraceValue, ITraceCollection, ITraceAsValues>
    {
        /// <summary>Single result Actual.</summary>
        ITraceValueSafety Act { get; }
        /// <summary>Single result Average.</summary>
        ITraceValueSafety Avg { get; }
        /// <summary>Single result Maximum.</summary>
        ITraceValueSafety Max { get; }
        /// <summary>Maxhold result Peak.</summary>
        ITraceValueSafety MaxPeak { get; }
        /// <summary>Single result Root mean square.</summary>
        ITraceValueSafety MaxRMS { get; }
        /// <summary>Single result Minimum.</summary>
        ITraceValueSafety Min { get; }
        /// <summary>Maxhold result Minimum.</summary>
        ITraceValueSafety MnA { get; }
        /// <summary>Maxhold result Maximum.</summary>
        ITraceValueSafety MxA { get; }
        /// <summary>Single result Peak.</summary>
        ITraceValueSafety Peak { get; }
        /// <summary>Single result Root mean square.</summary>
        ITraceValueSafety RMS { get; }
        /// <summary>Maxhold result Root mean square summed.</summary>
        ITraceValueSafety SpA { get; }
        /// <summary>Single result Standard deviation.</summary>
        ITraceValueSafety Std { get; }
        /// <summary>Service information for the measurement.</summary>
        IServiceInfo Service { get; }

        /// <summary>Getter returning the result by trace type.</summary>
        /// <param name="aTraceType">Trace type.</param>
        /// <returns>Result of the type.</returns>
        ITraceValueSafety getValue(TraceTypes aTraceType);
    }
}
