/*
 * Declares one binary exchange: bytes to send, bytes received, a read timeout, a retry count, and
 * validation that yields an UpdateError.
 */
namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.XModem.Interfaces
{
    public interface IBinaryCommand
    {
        byte[] Rx { get; set; }
        byte[] Tx { get; set; }
        int TimeoutRead { get; set; }
        UpdateError Validate();
        int TryingCount { get; set; }
    }
}
