using System;
using Jalvanor.SRM3006.ObjectModel.Model;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces
{
    /// <summary>Interface of an element in the class TraceCollection.
    /// Every trace type has an own property.</summary>
    public interface ITraceCollectionRowBase : ITraceCollectionRowGeneric<TraceValue, ITraceValue, ITraceCollection, ITraceAsValues>
    {
        /// <summary>Single result Actual.</summary>
        ITraceValue Act { get; }
        /// <summary>Single result Average.</summary>
        ITraceValue Avg { get; }
        /// <summary>Single result Maximum.</summary>
        ITraceValue Max { get; }
        /// <summary>Maxhold result Peak.</summary>
        ITraceValue MaxPeak { get; }
        /// <summary>Single result Root mean square.</summary>
        ITraceValue MaxRMS { get; }
        /// <summary>Single result Minimum.</summary>
        ITraceValue Min { get; }
        /// <summary>Maxhold result Minimum.</summary>
        ITraceValue MnA { get; }
        /// <summary>Maxhold result Maximum.</summary>
        ITraceValue MxA { get; }
        /// <summary>Single result Peak.</summary>
        ITraceValue Peak { get; }
        /// <summary>Single result Root mean square.</summary>
        ITraceValue RMS { get; }
        /// <summary>Maxhold result Root mean square summed.</summary>
        ITraceValue SpA { get; }
        /// <summary>Single result Standard deviation.</summary>
        ITraceValue Std { get; }
    }
}
