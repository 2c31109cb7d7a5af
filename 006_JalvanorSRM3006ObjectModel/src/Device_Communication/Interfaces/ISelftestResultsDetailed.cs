using Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.Selftest;
using Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.Utilities.Protocol.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Reflection;
using Jalvanor.SRM3006.ObjectModel.Utilities.Reflection.AttributeOrientedResources;
using Jalvanor.SRM3006.ObjectModel.Utilities.Reflection.AttributeOrientedResources.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.XML;


namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Interfaces
{
    /// <summary>
    /// Holds the device self-test report as a single text.
    /// </summary>
    public interface ISelftestResultsDetailed: IItemBase
    {
        string SelftestResults { get; set; }
    }
}
