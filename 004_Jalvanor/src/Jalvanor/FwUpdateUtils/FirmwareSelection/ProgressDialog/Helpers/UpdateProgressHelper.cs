using Jalvanor.SRM3006.ObjectModel.Device_Communication;

namespace Jalvanor.FwUpdateUtils.FirmwareSelection.ProgressDialog.Helpers
{
    /// <summary>
    /// Step of a firmware update as the device reports it.
    /// </summary>
    public enum UpdatePhase
    {
        None,
        Uploading,
        Erasing,
        Flashing
    }

    /// <summary>
    /// Reads the step and the percentage of a firmware update from the progress the XModem
    /// executer reports.
    /// </summary>
    public static class UpdateProgressHelper
    {
        #region Constant definitions
        /// <summary>
        /// Values of ExecuterEventArgs.ProgressBar: frames sent, blocks erased, blocks flashed.
        /// </summary>
        private const int ProgressUploading = 2;
        private const int ProgressErasing = 3;
        private const int ProgressFlashing = 4;
        #endregion Constant definitions

        /// <summary>
        /// The step the progress belongs to.
        /// </summary>
        public static UpdatePhase GetPhase(ExecuterEventArgs e)
        {
            if (e == null)
            {
                return UpdatePhase.None;
            }
            switch (e.ProgressBar)
            {
                case ProgressUploading: return UpdatePhase.Uploading;
                case ProgressErasing: return UpdatePhase.Erasing;
                case ProgressFlashing: return UpdatePhase.Flashing;
                default: return UpdatePhase.None;
            }
        }

        /// <summary>
        /// Done part of the step in percent (0 to 100), e.g. frame 50 of 200 gives 25.
        /// </summary>
        public static int GetPercent(ExecuterEventArgs e)
        {
            if (e == null || e.SizeOfData <= 0)
            {
                return 0;
            }
            int percent = e.NumberOfFrame * 100 / e.SizeOfData;
            if (percent < 0) percent = 0;
            if (percent > 100) percent = 100;
            return percent;
        }
    }
}
