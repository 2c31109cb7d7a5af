/*
 * Builds the text command that sends a service table to the device and checks the reply. The
 * constructor validates the table. It then writes a header with the quoted short and long names
 * and the service count. After that it appends one group per service, taken in frequency-sorted
 * order, with low and high frequency and RBW converted to hertz and the quoted service name.
 * validate accepts the reply only when the base checks pass and the reply has exactly one field.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryServiceTable.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using Jalvanor.SRM3006.ObjectModel.Utilities;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.Configuration
{
    internal class SetServiceTableCmd : Command
    {
        private const int lengthOfResponse = 1;

        public SetServiceTableCmd(IServiceTable serviceTable)
            : base(serviceTable)
        {
            if (serviceTable == null)
            {
                throw new ArgumentException(LanguagePicker.Instance.GetValueForID("ID_NullItem"));
            }
            // The service count must lie between 1 and 500 inclusive; 0 or 501 throws before any
            // command text is built.
            if (serviceTable.NumberServices <= 0 || serviceTable.NumberServices > 500)
            {
                throw new ArgumentException(LanguagePicker.Instance.GetValueForID("ID_InvalidNumberOfServiceEntries"));
            }


            // The names are wrapped in double quotes and separated by commas. For example, short
            // name A, long name B and 2 services give SRV_DS "A","B",2 before the service groups.
            Tx = "SRV_DS " +
                 "\"" + serviceTable.ShortName + "\"," +
                 "\"" + serviceTable.LongName + "\"," +
                 serviceTable.NumberServices;

            // The sorted list must exist and hold as many entries as the collection; a null or
            // differently sized list throws the null-item error.
            var serviceList = serviceTable.Services.GetFrequencySortedCalPoints();
            if (serviceList == null || serviceList.Count != serviceTable.Services.Count)
            {
                throw new ArgumentException(LanguagePicker.Instance.GetValueForID("ID_NullItem"));
            }
            foreach (IServiceTableEntry service in serviceList)
            {
                ICombinedSIUnit targetUnit =
                    UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.Hertz);
                // Each value is converted from its own stored unit to hertz, so a low edge of 1.5
                // stored in MHz is sent as 1500000.
                double fLow = SrmUnitConverter.Convert(service.ServiceFrequencyLow,
                                                       service.UnitFrequencyLow,
                                                       targetUnit);
                double fHigh = SrmUnitConverter.Convert(service.ServiceFrequencyHigh,
                                                        service.UnitFrequencyHigh,
                                                        targetUnit);
                double rbw = SrmUnitConverter.Convert(service.ServiceRBW, service.UnitRBW, targetUnit);

                // Numbers are formatted with CommunicationFormatProvider's number format rather
                // than the current culture, and each group is preceded by a comma.
                Tx +=
                    "," +
                    fLow.ToString(CommunicationFormatProvider.NumberFormatProvider) + "," +
                    fHigh.ToString(CommunicationFormatProvider.NumberFormatProvider) + "," +
                    rbw.ToString(CommunicationFormatProvider.NumberFormatProvider) + "," +
                    "\"" + service.ServiceName + "\"";
            }

            // The terminator is appended only once, after the last service group.
            Tx += EndOfCommand;
        }

        #region ICommand Members

        public override Boolean validate()
        {
            if (!base.validate())
            {
                return false;
            }
            // The device's reply to this command is expected to split into exactly one field.
            if (Fields.Length != lengthOfResponse)
            {
                return false;
            }
            return true;
        }

        #endregion
    }
}
