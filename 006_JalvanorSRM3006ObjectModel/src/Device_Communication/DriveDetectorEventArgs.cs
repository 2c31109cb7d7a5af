using System;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication
{
    /// <summary>
    /// Event object of DriveDetectorEventHandler: passes the label of the drive or port that came
    /// or went.
    /// </summary>
    public class DriveDetectorEventArgs : EventArgs
    {
        private readonly string _drive;

        /// <summary>
        /// Creates the event object for the given drive label.
        /// </summary>
        /// <param name="drive">Drive or port label.</param>
        public DriveDetectorEventArgs(string drive)
        {
            _drive = drive;
        }

        /// <summary>
        /// Drive or port label.
        /// </summary>
        public string Drive
        {
            get { return _drive; }
        }
    }
}
