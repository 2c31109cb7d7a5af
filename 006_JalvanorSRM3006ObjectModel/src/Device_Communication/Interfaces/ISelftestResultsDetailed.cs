/*
 * Declares an item that carries the device self-test results as one settable string.
 */
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;


namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Interfaces
{
    public interface ISelftestResultsDetailed: IItemBase
    {
        string SelftestResults { get; set; }
    }
}
