/*
 * Holds the available communication interfaces, an auto-scan one and a serial-port one, and tracks
 * which one is selected. Selecting an interface closes the previous one. Store and Recall save the
 * selected interface together with its own state and restore both later.
 */
using System.Collections.Generic;
using Jalvanor.SRM3006.ObjectModel.Device_Communication.Interfaces;
using Alritra.Logging;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication
{
    public class CommunicationInterfaceSelector : ICommunicationInterfaceSelector, IRecallCommunicationInterface
    {
        private readonly List<ICommunicationInterface> _communicationInterfaces;
        private ICommunicationInterface _selectedInterface;
        private ICommunicationInterface _storedInterface;

        public ICommunicationInterface SelectedInterface
        {
            get
            {
                return _selectedInterface;
            }
            private set
            {
                if (_selectedInterface == value)
                {
                    return;
                }
                _selectedInterface = value;

            }
        }

        public List<ICommunicationInterface> CommunicationInterfaces
        {
            get
            {
                return _communicationInterfaces;
            }
        }
        
        /// <summary>
        /// If creating an interface throws, the exception is logged and the list keeps only the
        /// interfaces added before it.
        /// </summary>
        public CommunicationInterfaceSelector()
        {
            _communicationInterfaces = new List<ICommunicationInterface>();

            try
            {
                _communicationInterfaces.Add(new AutoScanInterface());
                _communicationInterfaces.Add(new ComPortCommunicationInterface());

                _storedInterface = null;
            }
            catch (System.Exception ex)
            {
                Logger.WriteException(ex);
            }
        }

        /// <summary>
        /// Only interfaces from CommunicationInterfaces can be chosen; any other gives false. The
        /// current interface is closed even when the same one is selected again.
        /// </summary>
        public bool SelectCommunicationInterface(ICommunicationInterface communicationInterface)
        {
            if (!CommunicationInterfaces.Contains(communicationInterface))
            {
                return false;
            }

            if (SelectedInterface != null)
            {
                SelectedInterface.Close();
            }
            SelectedInterface = communicationInterface;

            return true;
        }

        public void Store()
        {
            _storedInterface = SelectedInterface;
            if (_storedInterface != null)
            {
                _storedInterface.Store();
            }
        }

        /// <summary>
        /// Lets the stored interface restore its own state before selecting it again. It then
        /// clears the stored reference, so Recall does nothing until the next Store.
        /// </summary>
        public void Recall()
        {
            if (_storedInterface == null)
            {
                return;
            }
            _storedInterface.Recall();
            SelectCommunicationInterface(_storedInterface);
            _storedInterface = null;
        }
    }
}
