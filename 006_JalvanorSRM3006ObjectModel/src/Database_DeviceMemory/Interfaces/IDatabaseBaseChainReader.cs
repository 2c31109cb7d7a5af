/*
 * Links database readers into a chain, because each reader holds a settable Successor that is
 * itself an IDatabaseBaseReader.
 */
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Interfaces
{
    internal interface IDatabaseBaseChainReader : IDatabaseBaseReader
    {
        IDatabaseBaseReader Successor { get; set; }
        
    }
}
