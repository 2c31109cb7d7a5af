/*
 * Serializes a transmitter table into INI-style text sent with TRM_DS_INI, and accepts the reply
 * when the base check passes and exactly one field comes back. The text opens with an [Info]
 * section holding the names and the transmitter count. One section per transmitter follows,
 * numbered from 0, with centre frequency and bandwidth converted to Hertz. Lines end with
 * Environment.NewLine, so the line breaks follow the platform that runs the code.
 */
using System;
using System.Globalization;
using System.Text;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryTransmitterTable;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryTransmitterTable.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.Configuration
{
    internal class SetTransmitterTableCmd : Command

    {
        private const int fieldSize = 1;


        public SetTransmitterTableCmd(ITransmitterTable aTransmitterTable) : base(aTransmitterTable)
        {
            if (aTransmitterTable == null)
            {
                throw new ArgumentException(LanguagePicker.Instance.GetValueForID("ID_NullItem"));
            }
            // Zero is allowed and yields a text that contains only the [Info] section.
            if (aTransmitterTable.NumberTransmitters < 0)
            {
                throw new ArgumentException(LanguagePicker.Instance.GetValueForID("ID_InvalidNumberOfTransmitters"));
            }

            // The INI text is fully built before EndOfCommand is appended.
            Tx = "TRM_DS_INI " + IniContent(aTransmitterTable);

            Tx += EndOfCommand;
        }


        public override bool validate()
        {
            if (!base.validate())
            {
                return false;
            }
            if (Fields.Length != fieldSize)
            {
                return false;
            }

            return true;
        }

        private String IniContent(ITransmitterTable aTransmitterTable)
        {
            var lStringBuilder = new StringBuilder();

            BuildInfoSection(lStringBuilder, aTransmitterTable);

            // Reads Transmitters[0] to Transmitters[NumberTransmitters - 1], so the list must hold
            // at least that many entries.
            for (var lIndex = 0; lIndex < aTransmitterTable.NumberTransmitters; lIndex++)
            {
                BuildEntrySection(lStringBuilder, lIndex, aTransmitterTable.Transmitters[lIndex]);
            }

            return lStringBuilder.ToString();
        }

        private void BuildInfoSection(StringBuilder aStringBuilder, ITransmitterTable aTransmitterTable)
        {
            var lnewline = Environment.NewLine;
            //             --------   write [Info] section -----------
            aStringBuilder.Append(lnewline + "[Info]" + lnewline);
            // Names are written between double quotes exactly as they stand.
            aStringBuilder.Append("SName=\"" + aTransmitterTable.ShortName + "\"" + lnewline);
            aStringBuilder.Append("LName=\"" + aTransmitterTable.LongName + "\"" + lnewline);
            aStringBuilder.Append("NoTransmitter=" + aTransmitterTable.NumberTransmitters + lnewline);
        }

        private void BuildEntrySection(StringBuilder aStringBuilder, int aIndex, ITransmitterTableEntry aTransmitterTableEntry)
        {
            var lnewline = Environment.NewLine;

            // Hertz is fetched again for each entry and is the target unit of both conversions
            // below.
            ICombinedSIUnit Hertz = UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.Hertz);

            // Centre frequency and bandwidth are each converted from their own unit to Hertz
            // before formatting.
            var Fcent = SrmUnitConverter.Convert(aTransmitterTableEntry.TransmitterCenterFrequency, aTransmitterTableEntry.UnitCenterFrequency, Hertz);
            var lCBW = SrmUnitConverter.Convert(aTransmitterTableEntry.TransmitterCBW, aTransmitterTableEntry.UnitCBW, Hertz);

            // The section header is the zero-based position in the table, e.g. [0] for the first
            // transmitter.
            aStringBuilder.Append(lnewline + "[" + aIndex + "]" + lnewline);
            // The numbers are formatted with the invariant culture, so their decimal separator
            // is always a point.
            aStringBuilder.Append(String.Format(CultureInfo.InvariantCulture, "Fcent={0}", Fcent) + lnewline);
            aStringBuilder.Append(String.Format(CultureInfo.InvariantCulture, "Cbw={0}", lCBW) + lnewline);
            aStringBuilder.Append("Name=\"" + aTransmitterTableEntry.TransmitterName + "\"" + lnewline);

            // Values other than the three listed are written as NO_PARA, the same as NO_PARA
            // itself.
            switch (aTransmitterTableEntry.Polarization)
            {
                case TransmitterPolarization.NO_PARA:
                    aStringBuilder.Append("Polarization=NO_PARA" + lnewline);
                    break;

                case TransmitterPolarization.HORIZONTAL:
                    aStringBuilder.Append("Polarization=POLARIZATION_HORIZONTAL" + lnewline);
                    break;

                case TransmitterPolarization.VERTICAL:
                    aStringBuilder.Append("Polarization=POLARIZATION_VERTICAL" + lnewline);
                    break;

                default:
                    aStringBuilder.Append("Polarization=NO_PARA" + lnewline);
                    break;
            }

            // The entry's AntennaName is written, in quotes, under the key AntShortName.
            aStringBuilder.Append("AntShortName=\"" + aTransmitterTableEntry.AntennaName + "\"" + lnewline);
        }
    }
}
