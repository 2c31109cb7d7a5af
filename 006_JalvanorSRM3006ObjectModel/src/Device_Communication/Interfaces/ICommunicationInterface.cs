/*
 * Declares a driver for the link to the SRM: open and close it, write text or raw bytes, read the
 * count of buffered bytes and set the write timeout. It has events for received data, open, close
 * and USB removal, and it inherits port selection and Store/Recall.
 */
using System;
using System.Windows.Forms;


namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Interfaces
{
    /// <summary>
    /// Interface for a driver for communication with SRM
    /// </summary>
    public interface ICommunicationInterface : ICommunicationPortSelectable, IRecallCommunicationInterface
    {
        event DataReceived OnDataReceived;
        event EventHandler OnOpened;
        event EventHandler OnClosed;

        bool Close();
        bool Open();
        bool IsOpen { get; }

        bool Write(string data);
        bool Write(byte[] data);

        void ResetTimeOutWrite();
        void SetTimeOutWrite(int timeout);

        int BytesInRcvBuffer();

        event UsbRemovedDelegate OnUsbRemoved;

    }
}
