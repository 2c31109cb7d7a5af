using System.Collections.Generic;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
using Jalvanor.SRM3006.ObjectModel.ModelAdornments.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces
{
    /// <summary>
    /// Display attributes per trace type.
    /// </summary>
    public interface ITraceAttributesCollection : IDictionary<TraceTypes, ITraceAttributesModel>
    {
    }
}
