using System;
using System.Collections.Generic;
using Jalvanor.SRM3006.ObjectModel.Model;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces
{
    /// <summary>Interface of an element of a collection.</summary>
    /// <typeparam name="VALUE">Type of the result.</typeparam>
    /// <typeparam name="IVALUE">Interface of the result.</typeparam>
    /// <typeparam name="COLLECTION">Type of the trace collection.</typeparam>
    /// <typeparam name="ELEMENT">Type of the elements of a collection.</typeparam>
    public interface ITraceCollectionRowGeneric<VALUE, IVALUE, COLLECTION, ELEMENT> 
        where VALUE : TraceValue
        where IVALUE :ITraceValue 
        where COLLECTION : IList< ELEMENT >
    {
        /// <summary>Getter returning the result by trace type.</summary>
        /// <param name="aTraceType">Trace type.</param>
        /// <returns>Result of the type.</returns>
        IVALUE getValue(TraceTypes aTraceType);
    }
}
