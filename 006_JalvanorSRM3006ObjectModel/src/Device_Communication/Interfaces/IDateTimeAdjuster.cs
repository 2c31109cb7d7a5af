/*
 * Declares how the device and PC clocks are shown for adjustment, with flags for automatic
 * checking and confirmation.
 */
using System;
using System.Windows.Forms;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Interfaces
{
    public interface IDateTimeAdjuster
    {

        DialogResult ShowRequestForAdjusting(DateTime deviceDate, DateTime pcDate);

        bool CheckDeviationAutomatically { get; }
        bool RequestForConfirmation { get; }
    }

}
