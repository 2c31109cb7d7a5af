using System;
using Jalvanor.SRM3006.ObjectModel.Model;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces
{
    /// <summary>Interface of an element in the class TraceCollectionSafetyCon.
    /// Every trace type has an own property.</summary>
    public interface ITraceCollectionRowBaseSafetyCon : ITraceCollectionRowBase, ITraceCollectionRowGeneric<TraceValue, ITraceValue, ITraceCollection, ITraceAsValues>
    {
        /// <summary>Single result Actual.</summary>
        ITraceValueSafetyCon Act { get; }
        /// <summary>Single result Average.</summary>
        ITraceValueSafetyCon Avg { get; }
        /// <summary>Single result Maximum.</summary>
        ITraceValueSafetyCon Max { get; }
        /// <summary>Maxhold result Peak.</summary>
        ITraceValueSafetyCon MaxPeak { get; }
        /// <summary>Single result Root mean square.</summary>
        ITraceValueSafetyCon MaxRMS { get; }
        /// <summary>Single result Minimum.</summary>
        ITraceValueSafetyCon Min { get; }
        /// <summary>Maxhold result Minimum.</summary>
        ITraceValueSafetyCon MnA { get; }
        /// <summary>Maxhold result Maximum.</summary>
        ITraceValueSafetyCon MxA { get; }
        /// <summary>Single result Peak.</summary>
        ITraceValueSafetyCon Peak { get; }
        /// <summary>Single result Root mean square.</summary>
        ITraceValueSafetyCon RMS { get; }
        /// <summary>Maxhold result Root mean square summed.</summary>
        ITraceValueSafetyCon SpA { get; }
        /// <summary>Single result Standard deviation.</summary>
        ITraceValueSafetyCon Std { get; }

        /// <summary>Getter returning the result by trace type.</summary>
        /// <param name="aTraceType">Trace type.</param>
        /// <returns>Result of the type.</returns>
        ITraceValueSafetyCon getValue(TraceTypes aTraceType);
    }
}
