/*
 * Declares a holder of the available communication interfaces that tracks which one is selected.
 * The selection call returns a bool result.
 */
using System.Collections.Generic;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Interfaces
{
    public interface ICommunicationInterfaceSelector:IRecallCommunicationInterface
    {
         // Communication interface with SRM      
          ICommunicationInterface SelectedInterface { get; }

        List<ICommunicationInterface> CommunicationInterfaces { get; }
        bool SelectCommunicationInterface(ICommunicationInterface communicationInterface);
    }

}
