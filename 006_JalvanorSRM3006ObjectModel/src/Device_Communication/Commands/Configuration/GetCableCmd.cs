/*
 * Requests one cable's calibration record from the device and copies the parsed reply into the
 * ICable the command was built for. The constructor marks the cable's data invalid and builds the
 * query from the cable's long name. After a reply arrives, validate reads the reply fields in a
 * fixed order (names, date, frequency limits, calibration points) and stops at the first field
 * that is rejected. Values accepted before a rejection stay on the cable, but IsDataValid becomes
 * true only when every step succeeds.
 */
namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.Configuration
{
	using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
	using Jalvanor.SRM3006.ObjectModel.Lib_Konfig;
	using System;
	using System.Globalization;
    using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryCable;
    using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryCable.Interfaces;
    using Jalvanor.SRM3006.ObjectModel.Utilities;
    using Jalvanor.SRM3006.ObjectModel.Utilities.Units;
    using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CableAttenuationFactorUnit.Interfaces;
    using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;

    /// <summary>
    /// Reading of cable calibration data.
    /// </summary>
    public class GetCableCmd : Command
    {
        /// <summary>
        /// Smallest field count that is accepted: FieldWithoutCalPoints plus two fields for each of
        /// the NumberCalPointsMin points, so 11 + 2*2 = 15.
        /// </summary>
        private const int FieldMinSize = 15;
        /// <summary>
        /// Fixed part of the exact field count checked in SetCalibrationPoints; the reply must hold
        /// this number plus two fields per calibration point.
        /// </summary>
        private const int FieldWithoutCalPoints = 11;
        private const int NumberCalPointsMin = 2;
        private const int NumberCalPointsMax = 200;
        /// <summary>
        /// Upper limit on the raw text length of the minimum and maximum frequency fields, checked
        /// before the text is passed to the cable.
        /// </summary>
        private const int FMinMaxMaxStringSize = 15;

        /// <summary>
        /// Positions of the reply fields. From CalFrequency and CalValue on, the fields alternate
        /// as frequency/attenuation pairs, so point i is read at 10 + 2i and 11 + 2i.
        /// </summary>
        private const int ShortName = 0;
        private const int LongName = 1;
        private const int Manufacturer = 2;
        private const int DeviceName = 3;
        private const int TypeNumber = 4;
        private const int SerialNumber = 5;
        private const int Date = 6;
        private const int FrequencyMin = 7;
        private const int FrequencyMax = 8;
        private const int CalPoints = 9;
        private const int CalFrequency = 10;
        private const int CalValue = 11;

        private readonly ICable _cable;

        /// <summary>
        /// Initializes a new instance of the GetCableCmd class.
        /// </summary>
        /// <param name="cable">The cable.</param>
        internal GetCableCmd(ICable cable)
            : base(cable)
        {
            if (cable == null)
            {
                throw new ArgumentException("No Cable");
            }

            _cable = cable;

            // Cleared before the request, so the cable is flagged valid only after a later
            // validate call has parsed a complete reply.
            _cable.IsDataValid = false;

            // The long name is sent in double quotes, and validate later requires the reply to
            // echo exactly this name.
            Tx = "CBL_DS? \"" + cable.LongName + "\"" + EndOfCommand;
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

            // Guards the fixed-position reads below; a shorter reply returns false without calling
            // Failed.
            if (Fields.Length < FieldMinSize)
            {
                return false;
            }

            if (!_cable.TrySetShortName(Fields[ShortName]))
            {
                return Failed(ShortName);
            }

            // The long name is compared, not set, so a reply for a different cable is rejected.
            if (_cable.LongName != Fields[LongName])
            {
                return Failed(LongName);
            }

            if (!_cable.TrySetManufacturer(Fields[Manufacturer]))
            {
                return Failed(Manufacturer);
            }

            if (!_cable.TrySetDeviceName(Fields[DeviceName]))
            {
                return Failed(DeviceName);
            }

            if (!_cable.TrySetTypeNumber(Fields[TypeNumber]))
            {
                return Failed(TypeNumber);
            }

            if (!_cable.TrySetSerialNumber(Fields[SerialNumber]))
            {
                return Failed(SerialNumber);
            }

            if (!SetCalibrationDate())
            {
                return false;
            }

            if (!SetFrequencyMinMax())
            {
                return false;
            }

            if (!SetCalibrationPoints())
            {
                return false;
            }

            // Reached only when every field above was accepted.
            _cable.IsDataValid = true;

            return true;
        }

        private bool SetCalibrationDate()
        {
            DateTime date;
            if (!DateTime.TryParse(Fields[Date], CommunicationFormatProvider.DateFormatProvider, DateTimeStyles.None, out date))
            {
                return Failed(Date);
            }

            if (!_cable.TrySetCalibrationDate(date))
            {
                return Failed(Date);
            }

            return true;
        }

        private bool SetFrequencyMinMax()
        {
            // Each length check runs before its setter, so an over-long value never reaches the
            // cable.
            if (Fields[FrequencyMin].Length > FMinMaxMaxStringSize)
            {
                return Failed(FrequencyMin);
            }
            if (!_cable.TrySetFrequencyMinimum(Fields[FrequencyMin]))
            {
                return Failed(FrequencyMin);
            }
            if (Fields[FrequencyMax].Length > FMinMaxMaxStringSize)
            {
                return Failed(FrequencyMax);
            }
            if (!_cable.TrySetFrequencyMaximum(Fields[FrequencyMax]))
            {
                return Failed(FrequencyMax);
            }
            return true;
        }

        private bool SetCalibrationPoints()
        {
            short calNumber;
            // Parsed with short.TryParse and no format provider, unlike the floating-point fields
            // below.
            if (!short.TryParse(Fields[CalPoints], out calNumber))
            {
                return Failed(CalPoints);
            }
            if ((calNumber < NumberCalPointsMin) || (calNumber > NumberCalPointsMax))
            {
                return Failed(CalPoints);
            }

            // The count must match exactly. For example, 3 points require 11 + 6 = 17 fields, and
            // the pairs are read at indices 10/11, 12/13 and 14/15.
            if (Fields.Length != FieldWithoutCalPoints + 2 * calNumber)
            {
                return Failed(CalPoints);
            }

            // Every point takes its frequency in hertz and its attenuation value in decibel.
            ICombinedSIUnit hertz = UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.Hertz);
            IUnitCableAttenuationFactor cableAttenuation = UnitFlyweightFactory.Instance.GetCableAttenuationUnit(CableFactorUnitKeys.Dezibel);

            for (int i = 0; i < calNumber; i++)
            {
                double frequency;
                int fieldPosition = i * 2;
                if (!double.TryParse(Fields[CalFrequency + fieldPosition], NumberStyles.Float, CommunicationFormatProvider.NumberFormatProvider, out frequency))
                {
                    return Failed(CalFrequency + fieldPosition);
                }

                float cableAttenuationFactor;
                if (!float.TryParse(Fields[CalValue + fieldPosition], NumberStyles.Float, CommunicationFormatProvider.NumberFormatProvider,  out cableAttenuationFactor))
                {
                    return Failed(CalValue + fieldPosition);
                }

                ICableCalibrationPointEntry cableCalibrationEntry;
                // Any exception from building the entry is replaced by an ArgumentException, so in
                // that case this method throws instead of returning false.
                try
                {
                    cableCalibrationEntry = new CableCalibrationPointEntry(frequency, hertz, cableAttenuationFactor, cableAttenuation);
                }
                catch
                {
                    throw new ArgumentException("No ICableCalibrationPointEntry");
                }

                // Entries are added one at a time to the existing CalibrationPoints collection,
                // which is not cleared here. Points added before a rejected one stay in it.
                if (!_cable.CalibrationPoints.TryAdd(cableCalibrationEntry))
                {
                    return Failed(CalPoints);
                }
            }

            return true;
        }
    }
}
