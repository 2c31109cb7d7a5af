/*
 * Keeps one static BackgroundWorker reference behind a lock, so one thread can register a worker
 * while another reads it or asks it to cancel. Every read and write of the reference goes through
 * the same lock object.
 */
using System.ComponentModel;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication
{
  public static class BackgroundWorkerHelper
  {
    private static readonly object _lockBackgroundWorker = new object();

    private static BackgroundWorker _backgroundWorker;

    public static BackgroundWorker GetBackgroundWorker()
    {
      BackgroundWorker bg;
      lock (_lockBackgroundWorker)
      {
        bg = _backgroundWorker;
      }
      return bg;
    }

    public static void SetBackgroundWorker(BackgroundWorker backgroundWorker)
    {
      lock (_lockBackgroundWorker)
      {
        _backgroundWorker = backgroundWorker;
      }
    }

    public static void SetBackgroundWorkerCancel()
    {
      lock (_lockBackgroundWorker)
      {
        // Asking for cancellation while no worker is registered does nothing.
        if (_backgroundWorker != null)
          _backgroundWorker.CancelAsync();
      }
    }
  }
}
