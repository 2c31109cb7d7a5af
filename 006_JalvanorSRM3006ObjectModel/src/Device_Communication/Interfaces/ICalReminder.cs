using System;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Interfaces
{
    /// <summary>
    /// Interface of Calibration date reminder
    /// </summary>
    public interface ICalReminder
    {
            /// <summary>
            /// Shows the SRM calibration reminder
            /// </summary>
            void ShowReminder();

            /// <summary>
            /// Should the cal date be checked?
            /// </summary>
            /// <returns>True or False</returns>
            bool CheckCalDate { get; }

            /// <summary>
            /// Number of days before due date should a reminder be shown
            /// </summary>
            /// <returns>count of days</returns>
            int DaysBeforeDueDate { get; }

            /// <summary>
            /// Adds to the list that already is checked or has got a  remind message
            /// </summary>
            /// <param name="info">Version info of the device</param>
            void AddCheckedDevice(VersionInfo info);

            /// <summary>
            /// Device is already in the checked devices list
            /// </summary>
            /// <param name="info">Version info of the device</param>
            /// <returns>True if already checked, otherwise false</returns>
            bool DeviceAlreadyChecked(VersionInfo info);
        
    }
}
