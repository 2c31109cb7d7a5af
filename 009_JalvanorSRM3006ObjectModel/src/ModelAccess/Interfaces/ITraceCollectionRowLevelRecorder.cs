using System;
using Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces
{
    /// <summary>Interface of an element in the class TraceCollectionLevelRecorder.
    /// Every trace type has an own property.</summary>
    public interface ITraceCollectionRowLevelRecorder
    {
        /// <summary>Maxhold result Peak.</summary>
        float MaxPeak { get; }
        /// <summary>Noise flag of the maxhold peak value.</summary>
        NoiseFlag MaxPeakNF { get; }
        /// <summary>Single result Peak.</summary>
        float Peak { get; }
        /// <summary>Noise flag of the peak value.</summary>
        NoiseFlag PeakNF { get; }
        /// <summary>Maxhold result Root mean square.</summary>
        float MaxRMS { get; }
        /// <summary>Noise flag of the maxhold root mean square value.</summary>
        NoiseFlag MaxRMSNF { get; }
        /// <summary>Single result Root mean square.</summary>
        float RMS { get; }
        /// <summary>Noise flag of the root mean square value.</summary>
        NoiseFlag RMSNF { get; }
        /// <summary>Maxhold result Root mean square summed.</summary>
        float SpA { get; }
        /// <summary>Noise flag of the maxhold root mean square summed value.</summary>
        NoiseFlag SpANF { get; }
        /// <summary>Single result Standard deviation.</summary>
        float Std { get; }
    }
}
