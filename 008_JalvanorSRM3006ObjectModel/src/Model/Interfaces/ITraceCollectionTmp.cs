/*
 * Generic list of float traces, parameterized by value type Y, trace type T and trace value type
 * U, with the same GetTrace, GetTraceType and IsTraceAvailable lookups as ITraceCollection.
 */
using System.Collections.Generic;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
	public interface ITraceCollectionTmp<Y, T, U> : IList<ITraceOfFloats<Y,T,U>> 
		where T :			ITraceBaseGeneric<Y, U>, ITraceBase<U>
		where U :			ITraceBaseValueGeneric<Y>, ITraceBaseValue
	{
        new ITraceOfFloats<Y, T, U> GetTrace(TraceTypes aTraceType);
		TraceTypes GetTraceType(int aIndex);
		bool IsTraceAvailable(TraceTypes aTraceType);
	}
}
