using System;
using Jalvanor.SRM3006.ObjectModel.Model;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces
{
    /// <summary>Interface of an element in the class TraceCollectionScope.
    /// Every trace type has an own property.</summary>
    public interface ITraceCollectionRowBaseScope : ITraceCollectionRowBase, ITraceCollectionRowGeneric<TraceValue, ITraceValue, ITraceCollection, ITraceAsValues>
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
        /// <summary>Maxhold result Peak minus.</summary>
        ITraceValueScope Detector_Minus_Peak { get; }
        /// <summary>Maxhold result Peak plus.</summary>
        ITraceValueScope Detector_Plus_Peak { get; }
        /// <summary>Maxhold result Root mean square.</summary>
        ITraceValueScope Detector_RMS { get; }
        /// <summary>Result In-phase.</summary>
        ITraceValueScope I { get; }
        /// <summary>Result Quadrature.</summary>
        ITraceValueScope Q { get; }
        /// <summary>Result overdriven.</summary>
        bool Overdriven { get; }

        /// <summary>Getter returning the result by trace type.</summary>
        /// <param name="aTraceType">Trace type.</param>
        /// <returns>Result of the type.</returns>
        ITraceValueScope getValue(TraceTypes aTraceType);
    }
}
