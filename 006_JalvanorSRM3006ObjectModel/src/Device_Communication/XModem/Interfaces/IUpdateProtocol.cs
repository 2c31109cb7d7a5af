/*
 * Declares update report states and error codes, plus an internal protocol that classifies report
 * lines and exposes block size and counts.
 */
namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.XModem.Interfaces
{
    public enum UpdateReportState
    {        
        Erased,
        Flash,
        EndOfReport,
        ReportString,
        Undefined
    }

    public enum UpdateError
    {
          NoError,
          WriteError,
          NoResponse,
          CommunicationError,
          UpdateReportError,
          WrongTargetDevice,
          GeneralError,
          PortNotAvailable,
          Idle,
          /// <summary>
          /// Cancel is pinned at -1, apart from the others, which run from 0 to 8. NoError is 0, so
          /// a default UpdateError means NoError.
          /// </summary>
          Cancel = -1
    }

    interface IUpdateProtocol
    {
        int BlockSize { get; }
        int BlockErasedCount { get; }
        int FlashWriteCount { get; }

        UpdateReportState GetReportState(string line);
    }
}
