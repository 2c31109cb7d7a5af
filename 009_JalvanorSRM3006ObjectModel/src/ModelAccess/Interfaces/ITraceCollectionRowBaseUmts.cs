using System;
using Jalvanor.SRM3006.ObjectModel.Model;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces
{
    /// <summary>Interface of an element in the class TraceCollectionUmts.
    /// Every trace type has an own property and also some additional information.</summary>
    public interface ITraceCollectionRowBaseUmts : ITraceCollectionRowBase, ITraceCollectionRowGeneric<TraceValue, ITraceValue, ITraceCollection, ITraceAsValues>
    {
        /// <summary>Single result Actual.</summary>
        ITraceValueUmts Act { get; }
        /// <summary>Single result Average.</summary>
        ITraceValueUmts Avg { get; }
        /// <summary>Single result Maximum.</summary>
        ITraceValueUmts Max { get; }
        /// <summary>Maxhold result Peak.</summary>
        ITraceValueUmts MaxPeak { get; }
        /// <summary>Single result Root mean square.</summary>
        ITraceValueUmts MaxRMS { get; }
        /// <summary>Single result Minimum.</summary>
        ITraceValueUmts Min { get; }
        /// <summary>Maxhold result Minimum.</summary>
        ITraceValueUmts MnA { get; }
        /// <summary>Maxhold result Maximum.</summary>
        ITraceValueUmts MxA { get; }
        /// <summary>Single result Peak.</summary>
        ITraceValueUmts Peak { get; }
        /// <summary>Single result Root mean square.</summary>
        ITraceValueUmts RMS { get; }
        /// <summary>Maxhold result Root mean square sumemd.</summary>
        ITraceValueUmts SpA { get; }
        /// <summary>Single result Standard deviation.</summary>
        ITraceValueUmts Std { get; }
        /// <summary>Code of the measurement.</summary>
        short Code { get; }
        /// <summary>Indication whether the row is selected.</summary>
        bool IsSelected { get; }
        /// <summary>Accumulated trace additional information of the actual trace.</summary>
        IValuesUmtsAdditional ActUmts { get; }
        /// <summary>Accumulated trace additional information of the average trace.</summary>
        IValuesUmtsAdditional AvgUmts { get; }
        /// <summary>Accumulated trace additional information of the maximum trace.</summary>
        IValuesUmtsAdditional MaxUmts { get; }
        /// <summary>Accumulated trace additional information of the minimum trace.</summary>
        IValuesUmtsAdditional MinUmts { get; }
        /// <summary>Accumulated trace additional information of the min hold trace.</summary>
        IValuesUmtsAdditional MnAUmts { get; }
        /// <summary>Accumulated trace additional information of the max hold trace.</summary>
        IValuesUmtsAdditional MxAUmts { get; }
        /// <summary>Accumulated trace additional information of the standard deviation trace.</summary>
        IValuesUmtsAdditional StdUmts { get; }

        /// <summary>Getter returning the result by trace type.</summary>
        /// <param name="aTraceType">Trace type.</param>
        /// <returns>Result of the type.</returns>
        ITraceValueUmts getValue(TraceTypes aTraceType);
    }
}
