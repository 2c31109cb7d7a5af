using System;
using Jalvanor.SRM3006.ObjectModel.Model;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces
{
    /// <summary>Interface of an element in the class TraceCollectionScopeHiRes.
    /// Every trace type has an own property.</summary>
    public interface ITraceCollectionRowBaseScopeHiRes : ITraceCollectionRowBase, ITraceCollectionRowGeneric<TraceValue, ITraceValue, ITraceCollection, ITraceAsValues>
    {
        /// <summary>Single result Actual.</summary>
        ITraceValueScope Act { get; }
        /// <summary>Single result Average.</summary>
        ITraceValueScope Avg { get; }
        /// <summary>Single result Maximum.</summary>
        ITraceValueScope Max { get; }
        /// <summary>Single result Minimum.</summary>
        ITraceValueScope Min { get; }
        /// <summary>Single result Standard deviation.</summary>
        ITraceValueScope Std { get; }
        /// <summary>Result In-phase.</summary>
        ITraceValueScope I { get; }
        /// <summary>Result Quadrature.</summary>
        ITraceValueScope Q { get; }

        /// <summary>Getter returning the result by trace type.</summary>
        /// <param name="aTraceType">Trace type.</param>
        /// <returns>Result of the type.</returns>
        ITraceValueScope getValue(TraceTypes aTraceType);
    }
}
