/*
 * Declares an enumerable, indexable list of binary commands with add, a remove that reports
 * success, and a count.
 */
using System.Collections.Generic;
using System.Collections;


namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.XModem.Interfaces
{
    public interface ICommandListXModem : IEnumerable<IBinaryCommand>
    {        
        void Add(IBinaryCommand bCommand);
         bool RemoveCommand(IBinaryCommand bCommand);

        IBinaryCommand this[int index] { get; }
        int Count { get; }       
    }
}
