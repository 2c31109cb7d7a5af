/*
 * Reads the full data set of one external device, named by its long name, and writes it into that
 * same IExternalDevice. The constructor marks the device invalid and builds the query. validate
 * then checks the reply and applies fields in response order, delegating the date, MNOL, frequency
 * limits and calibration tables to private helpers that share Fields and _externalDevice. The
 * first bad field ends the chain. IsDataValid becomes true only after all helpers succeed, so a
 * device left invalid may hold values from the fields applied before the failure.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Utilities;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryExternalDevice;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryExternalDevice.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.Configuration
{
    public class GetExternalDeviceCmd : Command
    {
        /// <summary>
        /// Minimum reply length accepted before parsing; the exact length is checked later from the
        /// point counts.
        /// </summary>
        private const int FieldMinSize = 15;
        /// <summary>
        /// Used with the on-point count n to place the off-point count at 16 + 2n.
        /// </summary>
        private const int FieldWithoutCalPoints = 14;
        /// <summary>
        /// Permitted on-point count, inclusive on both ends.
        /// </summary>
        private const int NumberCalPointsMin = 2;
        private const int NumberCalPointsMax = 100;
        /// <summary>
        /// Maximum text length for each frequency limit field.
        /// </summary>
        private const int FMinMaxMaxStringSize = 15;

        /// <summary>
        /// Reply field positions. Calibration pairs follow index 12 two fields per point, and the
        /// switchable section starts right after them.
        /// </summary>
        private const int ShortName = 0;
        private const int LongName = 1;
        private const int Manufacturer = 2;
        private const int DeviceName = 3;
        private const int TypeNumber = 4;
        private const int SerialNumber = 5;
        private const int Date = 6;
        private const int DeviceType = 7;
        private const int Switchable = 8;
        private const int FrequencyMin = 9;
        private const int FrequencyMax = 10;
        private const int MNOL = 11;
        private const int CalPoints = 12;
        private const int CalFrequency = 13;
        private const int CalValue = 14;

        /// <summary>
        /// The device passed in; it receives every parsed value and the validity flag.
        /// </summary>
        private readonly IExternalDevice _externalDevice;

        internal GetExternalDeviceCmd(IExternalDevice aExternalDevice)
            : base(aExternalDevice)
        {
            if (aExternalDevice == null)
            {
                // The null check runs after the base constructor has already been given the
                // device.
                throw new ArgumentException("No External Device");
            }
            _externalDevice = aExternalDevice;
            // The device stays invalid until validate completes every step, including when the
            // reply never arrives.
            _externalDevice.IsDataValid = false;
            // The long name is sent in quotes as the query argument, and validate later requires
            // it to come back unchanged.
            Tx = "EXT_DEV_DS? \"" + aExternalDevice.LongName + "\"" + EndOfCommand;
        }

        public override bool validate()
        {
            // Unlike the auto-handle query, a failed base validation is a failure here.
            if (!base.validate())
            {
                return false;
            }

            if (Fields.Length < FieldMinSize)
            {
                return false;
            }

            // Each Try setter reports a rejected value; the index of the offending field goes to
            // Failed.
            if (!_externalDevice.TrySetShortName(Fields[ShortName]))
            {
                return Failed(ShortName);
            }

            if (_externalDevice.LongName != Fields[LongName]) // query by longname -> longname must be identical
            {
                return Failed(LongName);
            }

            if (!_externalDevice.TrySetManufacturer(Fields[Manufacturer]))
            {
                return Failed(Manufacturer);
            }

            if (!_externalDevice.TrySetDeviceName(Fields[DeviceName]))
            {
                return Failed(DeviceName);
            }

            if (!_externalDevice.TrySetTypeNumber(Fields[TypeNumber]))
            {
                return Failed(TypeNumber);
            }

            if (!_externalDevice.TrySetSerialNumber(Fields[SerialNumber]))
            {
                return Failed(SerialNumber);
            }

            // The date, MNOL, limits and points are handled by helpers because they need parsing
            // or count-relative indices.
            if (!SetCalibrationDate())
            {
                return false;
            }

            if(!_externalDevice.TrySetDeviceType(Fields[DeviceType]))
            {
                return Failed(DeviceType);
            }

            if (!SetMNOL())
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

            // Set only after every field and both point tables have been accepted.
            _externalDevice.IsDataValid = true;
            return true;
        }

        private bool SetCalibrationDate()
        {
            DateTime calDate;
            // Uses the communication date format. A parse failure and a date the device rejects
            // both report the Date index.
            if (!DateTime.TryParse(Fields[Date], CommunicationFormatProvider.DateFormatProvider, System.Globalization.DateTimeStyles.None, out calDate))
            {
                return Failed(Date);
            }

            return _externalDevice.TrySetCalibrationDate(calDate) || Failed(Date);
        }

        private bool SetDeviceType()
        {
            var devType = Fields[DeviceType];

            return true;
        }


        /// <summary>
        /// Applies the on limits as text after a length check. It then looks for the off limits at
        /// 13 + 2n and 14 + 2n, e.g. 17 and 18 for n = 2, and reads them only when the reply
        /// extends past 14 + 2n.
        /// </summary>
        private bool SetFrequencyMinMax()
        {
            if(Fields[FrequencyMin].Length > FMinMaxMaxStringSize)
            {
                return Failed(FrequencyMin);
            }

            if (!_externalDevice.TrySetFrequencyMinimum(Fields[FrequencyMin]))
            {
                return Failed(FrequencyMin);
            }

            if (Fields[FrequencyMax].Length > FMinMaxMaxStringSize)
            {
                return Failed(FrequencyMax);
            }

            if (!_externalDevice.TrySetFrequencyMaximum(Fields[FrequencyMax]))
            {
                return Failed(FrequencyMax);
            }

            short nrCalPointsOn;
            // Parsed independently here; the range check on the count happens only in
            // SetCalibrationPoints.
            if (!short.TryParse(Fields[CalPoints], out nrCalPointsOn))
            {
                return Failed(CalPoints);
            }

            int indexOffset = (2 * nrCalPointsOn) + 4;
            if ((FrequencyMax + indexOffset) < Fields.Length)
            {
                if (Fields[(FrequencyMin + indexOffset)].Length > FMinMaxMaxStringSize)
                {
                    return Failed(FrequencyMin + indexOffset);
                }

                if (!_externalDevice.TrySetFrequencyMinimumOff(Fields[(FrequencyMin + indexOffset)]))
                {
                    return Failed(FrequencyMin + indexOffset);
                }

                if (Fields[(FrequencyMax + indexOffset)].Length > FMinMaxMaxStringSize)
                {
                    return Failed(FrequencyMax + indexOffset);
                }

                if (!_externalDevice.TrySetFrequencyMaximumOff(Fields[(FrequencyMax + indexOffset)]))
                {
                    return Failed(FrequencyMax + indexOffset);
                }
            }

            return true;
        }

        private bool SetMNOL()
        {
            try
            {
                short nrCalPointsOn;
                if (!short.TryParse(Fields[CalPoints], out nrCalPointsOn))
                {
                    return Failed(CalPoints);
                }

                float mnol;
                // float.Parse uses the communication format provider, like the calibration values,
                // and throws on bad input; the catch below
                // turns the exception into a failed MNOL.
                mnol = float.Parse(Fields[MNOL], System.Globalization.NumberStyles.Float, CommunicationFormatProvider.NumberFormatProvider);
                if (!_externalDevice.TrySetMNOL(mnol))
                {
                    return Failed(MNOL);
                }

                // The off MNOL is at 15 + 2n and is read only when present. A parse exception
                // there is also reported with the MNOL index.
                int indexOffset = (2 * nrCalPointsOn) + 4;
                if ((MNOL + indexOffset) < Fields.Length)
                {
                    mnol = float.Parse(Fields[(MNOL + indexOffset)], System.Globalization.NumberStyles.Float, CommunicationFormatProvider.NumberFormatProvider);
                    if (!_externalDevice.TrySetMNOLOff(mnol))
                    {
                        return Failed(MNOL + indexOffset);
                    }
                }
                return true;
            }
            catch
            {
                return Failed(MNOL);
            }
        }

        /// <summary>
        /// Sets Switchable from an exact "YES" match, then checks that the reply length matches the
        /// on and off point counts before adding any point. This means a length mismatch adds
        /// nothing.
        /// </summary>
        private bool SetCalibrationPoints()
        {
            short nrCalPointsOn;
            short nrCalPointsOff;

            bool bSwitchable = Fields[Switchable].Equals("YES");
            _externalDevice.Switchable = bSwitchable;

            if (!short.TryParse(Fields[CalPoints], out nrCalPointsOn))
            {
                return Failed(CalPoints);
            }

            if (nrCalPointsOn < NumberCalPointsMin || nrCalPointsOn > NumberCalPointsMax) // 100 = Max. Number of cal. points
            {
                return Failed(CalPoints);
            }

            int indexOffset;
            // The off count lives at 16 + 2n. A reply that stops earlier has no off section.
            indexOffset = FieldWithoutCalPoints + (2 * nrCalPointsOn) + 2; // 2 -> frequency and cal value are included for each cal point
            if (indexOffset < Fields.Length)
            {
                if (!short.TryParse(Fields[indexOffset], out nrCalPointsOff))
                {
                    return Failed(indexOffset);
                }
            }
            else
            {
                nrCalPointsOff = 0;
            }

            // Without off points the reply must hold 14 + 2n fields, and with m off points 18 + 2n
            // + 2m. For n = 4: 22 fields without off points; with m = 2: 30.
            int lenF = 0;
            if (nrCalPointsOff == 0)
            {
                lenF = (int)(indexOffset - 2);
            }
            else
            {
                lenF = (int)(indexOffset + 2 + (2 * nrCalPointsOff));
            }
            if (Fields.Length != lenF)
            {
                return Failed(indexOffset);
            }

            // Frequencies are stored in hertz and values in the Dezibel attenuation unit.
            var unit = UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.Hertz);
            var unitCal = UnitFlyweightFactory.Instance.GetExternalDeviceAttenuationUnit(ExternalDeviceFactorUnitKeys.Dezibel);

            for (var i = 0; i < nrCalPointsOn; i++)
            {
                // For point i, the frequency is at 13 + 2i and the value right after it.
                var frequencyIndex = CalFrequency + (i * 2);
                double calFrequency;
                if (!double.TryParse(Fields[frequencyIndex], System.Globalization.NumberStyles.Float, CommunicationFormatProvider.NumberFormatProvider, out calFrequency ))
                {
                    return Failed(frequencyIndex);
                }

                var calVlaueIndex = CalValue + (i * 2);
                float calValue;
                if (!float.TryParse(Fields[calVlaueIndex], System.Globalization.NumberStyles.Float, CommunicationFormatProvider.NumberFormatProvider, out calValue))
                {
                    return Failed(calVlaueIndex);
                }

                IExternalDeviceCalibrationPointEntry calPointEntry;
                // A failing entry constructor escapes validate as an ArgumentException instead of
                // returning false.
                try
                {
                    calPointEntry = new ExternalDeviceCalibrationPointEntry(calFrequency, unit, calValue, unitCal);
                }
                catch 
                {
                    throw new ArgumentException("No IExternalDeviceCalibrationPointEntry");
                }

                // A refused on-point is reported with the CalPoints index, not the frequency
                // index.
                if (!_externalDevice.CalibrationPoints.TryAdd(calPointEntry))
                {
                    return Failed(CalPoints);
                }
            }

            // The first off frequency is at 17 + 2n, one past the off count, with each value one
            // index later.
            var startIndexOff = (int)(indexOffset + CalFrequency - CalPoints);
            var calValuehIndexOff = startIndexOff + 1;
            for (var i = 0; i < nrCalPointsOff; i++)
            {
                var frequencyIndex = startIndexOff + (i * 2);
                double calFrequency;
                if (!double.TryParse(Fields[frequencyIndex], System.Globalization.NumberStyles.Float, CommunicationFormatProvider.NumberFormatProvider, out calFrequency))
                {
                    return Failed(frequencyIndex);
                }

                var calVlaueIndex = calValuehIndexOff + (i * 2);
                float calValue;
                if (!float.TryParse(Fields[calVlaueIndex], System.Globalization.NumberStyles.Float, CommunicationFormatProvider.NumberFormatProvider, out calValue))
                {
                    return Failed(calVlaueIndex);
                }

                IExternalDeviceCalibrationPointEntry calPointEntry;
                try
                {
                    calPointEntry = new ExternalDeviceCalibrationPointEntry(calFrequency, unit, calValue, unitCal);
                }
                catch
                {
                    throw new ArgumentException("No IExternalDeviceCalibrationPointEntry");
                }

                // A refused off-point is reported with its frequency index.
                if (!_externalDevice.CalibrationPointsOff.TryAdd(calPointEntry))
                {
                    return Failed(frequencyIndex);
                }
            }
            return true;
        }
    }
}
