namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.Configuration
{
    using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
    using Jalvanor.SRM3006.ObjectModel.Lib_Konfig;
    using System;
    
    using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryStandard.Interfaces;
    using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;
    using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
    using Jalvanor.SRM3006.ObjectModel.Utilities;
    using Jalvanor.SRM3006.ObjectModel.Utilities.Units;
    using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;
    using Jalvanor.SRM3006.ObjectModel.Utilities.Units.LevelUnitConverter.Interfaces;
    using System.Collections.Generic;

    /// <summary>
    /// Sets a tolerance standard ... <para />
    /// Examples: <para />
    /// STN_DS "AA","TOLERANCE 01.00.00 2014-07-01",  5.000000000E+04, 3, 1.000000000E+09,4.666600000E+01,0.500000000, 1.000000000E+09,1.049000000E+03,0.500000000, 5.500000000E+09,1.133000000E+03,5.000000000E-01
    ///  2, 5.000000000E+03,0
    /// </summary>
    internal class SetStandardCmd : Command
    {
        /// <summary>
        /// The device protocol wraps both name fields in double quotes; the names are inserted as
        /// they stand, so a quote inside a name would end the field early.
        /// </summary>
        private const string apostrophe = "\"";

        /// <summary>
        /// The device acknowledges a standard upload with a single field; any other count fails
        /// validation.
        /// </summary>
        private const int lengthOfResponse = 1;

        /// <summary>
        /// Initializes a new instance of the SetStandardCmd class.
        /// </summary>
        /// <param name="standard">The standard.</param>
        /// <exception cref="System.ArgumentException"></exception>
        public SetStandardCmd(IStandard standard)
            : base(standard)
        {
            if (standard == null)
            {
                throw new ArgumentException(LanguagePicker.Instance.GetValueForID("ID_NullItem"));
            }

            // The instrument accepts at most 100 field points per field type, so either list above
            // that rejects the whole standard.
            if (standard.EField.Count > 100 || standard.HField.Count > 100)
            {
                throw new ArgumentException(LanguagePicker.Instance.GetValueForID("ID_InvalidNumberOfStandardFieldPoints"));
            }

            // One of the two lists may be empty, but not both; an empty list still sends its start
            // frequency and a count of 0.
            if (standard.EField.Count == 0 && standard.HField.Count == 0)
            {
                throw new ArgumentException(LanguagePicker.Instance.GetValueForID("ID_InvalidNumberOfStandardFieldPoints"));
            }

            // Layout: STN_DS "short","long",<E block>,<H block>. The E and H blocks are joined by
            // the single comma added after the first one.
            Tx = string.Concat("STN_DS ", apostrophe, standard.ShortName, apostrophe, ",", apostrophe, standard.LongName, apostrophe, ",");

            FillFieldPoints(standard.EField);

            // Separates the E-field block from the H-field block. FillFieldPoints never ends with
            // a comma, so this is the only one between them.
            Tx += ",";

            FillFieldPoints(standard.HField);

            Tx += EndOfCommand;
        }

        /// <summary>
        /// validates it.
        /// </summary>
        /// <returns>validatet</returns>
        public override bool validate()
        {
            if (!base.validate())
            {
                return false;
            }

            if (Fields.Length != lengthOfResponse)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Fills the field points.
        /// </summary>
        /// <param name="items">The items.</param>
        private void FillFieldPoints(IFieldPointEntryCollection items)
        {
            // Each block begins with its start frequency in hertz and the point count, for example
            // "5.000000000E+04, 3". Each point then adds stop frequency, field value in V/m and
            // steepness.
            Tx += GetHerzValueAsString(items.Startfrequency, items.StartFrequencyUnit) + "," + items.Count.ToString(CommunicationFormatProvider.NumberFormatProvider);

            // No comma follows the count when there are no points, so an empty block reads
            // "<start>,0" with nothing after it.
            if (items.Count > 0)
            {
                Tx += ",";
            }

            // Points are sent in ascending stop-frequency order on a sorted copy, so the caller's
            // collection keeps its own order.
            var copyOfsortedCalPointsCollection = GetCopiedAndSortedCalPoints(items);
            for (int i = 0; i < copyOfsortedCalPointsCollection.Count; i++)
            {
                var item = copyOfsortedCalPointsCollection[i];

                Tx += GetHerzValueAsString(item.StopFrequency, item.StopFrequencyUnit) + "," + GetVoltPerMeterValueAsString(item.FieldValue, item.FieldValueUnit) + "," + item.FieldSteepness.ToString(CommunicationFormatProvider.NumberFormatProvider);
                // Commas go only between points, never after the last one.
                if (i < copyOfsortedCalPointsCollection.Count - 1)
                {
                    Tx += ",";
                }
            }
        }

        /// <summary>
        /// Gets the copied and sorted calib points.
        /// </summary>
        /// <param name="items">The items.</param>
        /// <returns>Copied and sorted calib points</returns>
        private List<IFieldPointEntry> GetCopiedAndSortedCalPoints(IFieldPointEntryCollection items)
        {
            var copyOfCalPoints = GetCopyOfCalPoints(items);
            copyOfCalPoints.Sort(FrequencyPointComparer<IFrequencyPointEntry>.CompareIFrequencyPointsByStopFrequency);
            return copyOfCalPoints;
        }

        /// <summary>
        /// Gets the copy of calib points.
        /// </summary>
        /// <param name="items">The items.</param>
        /// <returns>Copy of calib points</returns>
        private List<IFieldPointEntry> GetCopyOfCalPoints(IFieldPointEntryCollection items)
        {
            List<IFieldPointEntry> copyOfCalPoints = new List<IFieldPointEntry>();

            foreach (var item in items)
            {
                copyOfCalPoints.Add(item);
            }

            return copyOfCalPoints;
        }

        /// <summary>
        /// Gets the herz value as string.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="unit">The unit.</param>
        /// <returns>herz value as string</returns>
        private string GetHerzValueAsString(double value, ICombinedSIUnit unit)
        {
            ICombinedSIUnit hertz = UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.Hertz);
            // Values are always sent in hertz whatever unit they were entered in, and are
            // formatted with the communication format provider so the decimal separator does not
            // follow the PC culture.
            return SrmUnitConverter.Convert(value, unit, hertz).ToString(CommunicationFormatProvider.NumberFormatProvider);
        }

        /// <summary>
        /// Gets the volt per meter value as string.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="unit">The unit.</param>
        /// <returns>volt per meter value as string</returns>
        private string GetVoltPerMeterValueAsString(double value, ILevelUnit unit)
        {
            ILevelUnit voltPerMeter = UnitFlyweightFactory.Instance.GetLevelUnit(LevelUnitKeys.VoltPerMeter);
            // Field values are always sent in volts per metre, formatted the same way as
            // frequencies.
            return SrmUnitConverter.Convert(value, unit, voltPerMeter).ToString(CommunicationFormatProvider.NumberFormatProvider);
        }
    }
}
