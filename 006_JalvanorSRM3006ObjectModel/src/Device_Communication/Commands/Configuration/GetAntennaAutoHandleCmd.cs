/*
 * Asks the instrument for the data set of an automatically detected antenna handle and turns the
 * reply into a JalvanorAutoHandle in the library's ExternalDevices list. validate first creates
 * and registers the device from the long-name field. It then fills it in response order: names and
 * numbers, calibration date, device type, MNOL, frequency limits and the calibration point tables.
 * Each helper reads the shared Fields array and the _externalDevice field and stops at the first
 * bad field. IsDataValid becomes true only after every step succeeds. MNOL and the frequency
 * limits are read before SetCalibrationPoints range-checks the point count.
 */
using Jalvanor.SRM3006.ObjectModel.Utilities;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryExternalDevice;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryExternalDevice.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;
using System;
using System.Diagnostics.CodeAnalysis;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.Configuration
{
    public class GetAntennaAutoHandleCmd : Command
    {
        /// <summary>
        /// Smallest field count accepted before parsing. With the minimum of two on-points, the
        /// exact length check in SetCalibrationPoints demands 18.
        /// </summary>
        private const int FieldMinSize = 15;
        /// <summary>
        /// Base for locating the off-point count: for n on-points the count sits at 14 + 2n + 2 =
        /// 16 + 2n.
        /// </summary>
        private const int FieldWithoutCalPoints = 14;
        /// <summary>
        /// Allowed range of the on-point count, enforced in SetCalibrationPoints.
        /// </summary>
        private const int NumberCalPointsMin = 2;
        private const int NumberCalPointsMax = 100;
        /// <summary>
        /// Longest text accepted for any frequency limit, whether on or off.
        /// </summary>
        private const int FMinMaxMaxStringSize = 15;

        /// <summary>
        /// Response field indices. On-point pairs start at CalFrequency/CalValue and advance by two
        /// per point, so with n on-points the switchable section starts at 13 + 2n.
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
        /// Created in validate and filled by the private helpers; it stays null until validate
        /// reaches its try block.
        /// </summary>
        private IExternalDevice _externalDevice;

        internal GetAntennaAutoHandleCmd(ILibraryBase configuration)
            : base(configuration)
        {
            // This check runs only after the base constructor has already received the
            // configuration.
            if (configuration == null)
            {
                throw new ArgumentException();
            }
            Tx = "ANT_HANDLE_DS_AUTO?" + EndOfCommand;

        }

        public override bool validate()
        {
            // A failed base validation means no antenna handle is present. It counts as success
            // and adds no device.
            bool isValid = base.validate();
            if (!isValid)
            {
                return true; // no antenna handle connected
            }

            // The device is registered in the library held as Item; any other Item type fails
            // validation.
            var libraryConfiguration = Item as ILibraryBase;
            if (libraryConfiguration == null)
            {
                return false;
            }


            // The device is created from the long-name field and added to ExternalDevices, marked
            // invalid, before any other field is checked. A reply that fails later leaves it in
            // the list with IsDataValid false. A reply with fewer than two fields throws on
            // Fields[LongName] and ends here with false.
            try
            {
                _externalDevice = new JalvanorAutoHandle(Fields[LongName]);
                _externalDevice.IsDataValid = false;
                libraryConfiguration.ExternalDevices.Add(_externalDevice);
            }
            catch (Exception)
            {
                return false;
            }

            // This length check runs after registration, so a short reply still leaves the invalid
            // device in the list.
            if (Fields.Length < FieldMinSize)
            {
                return false;
            }

            // Each Try setter returns false for a value it rejects, and the index of that field is
            // handed to Failed.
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

            // Date, MNOL, limits and points have their own helpers because they parse numbers or
            // index relative to the point count.
            if (!SetCalibrationDate())
            {
                return false;
            }

            if (!_externalDevice.TrySetDeviceType(Fields[DeviceType]))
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

            // Reached only when every helper has accepted its fields.
            _externalDevice.IsDataValid = true;
            return true;
        }

        private bool SetCalibrationDate()
        {
            DateTime calDate;
            // The date is parsed with the communication date format and no extra styles. Both a
            // parse failure and a date the device refuses report the Date index.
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
        /// Frequency limits are passed to the device as text after a length check. The off limits
        /// are read only when the reply reaches them. With n on-points the off minimum is at 9 + 2n
        /// + 4 = 13 + 2n and the off maximum at 14 + 2n. For n = 3 that is 19 and 20, read only
        /// when Fields.Length is above 20.
        /// </summary>
        private bool SetFrequencyMinMax()
        {
            if (Fields[FrequencyMin].Length > FMinMaxMaxStringSize)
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
            // The count is parsed again here because the range check happens later, in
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
            // float.Parse throws on bad text. The catch turns that, and any index past the end of
            // the reply, into false.
            try
            {
                short nrCalPointsOn;
                if (!short.TryParse(Fields[CalPoints], out nrCalPointsOn))
                {
                    return Failed(CalPoints);
                }

                float mnol;
                mnol = float.Parse(Fields[MNOL], System.Globalization.NumberStyles.Float, CommunicationFormatProvider.NumberFormatProvider);
                if (!_externalDevice.TrySetMNOL(mnol))
                {
                    return Failed(MNOL);
                }

                // The off MNOL sits at 11 + 2n + 4 = 15 + 2n, e.g. index 19 for n = 2. It is read
                // only when the reply is long enough.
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
                return false;
            }
        }

        /// <summary>
        /// Sets Switchable, which is true only for the exact text "YES". It then reads the on-point
        /// count and the optional off-point count, checks the total field count, and fills
        /// CalibrationPoints followed by CalibrationPointsOff.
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
            indexOffset = FieldWithoutCalPoints + (2 * nrCalPointsOn) + 2; // 2 -> frequency and cal value are included for each cal point
            // If the reply ends before index 16 + 2n, there is no off section and the off count is
            // taken as zero.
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

            // The expected length is 14 + 2n without off points and 18 + 2n + 2m with m off
            // points. A parsed off count of 0 is treated like a missing one. Example: n = 2, m = 0
            // needs exactly 18 fields; n = 2, m = 3 needs exactly 28.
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

            // All points are stored in hertz and in the Dezibel attenuation unit, the same units
            // SetExternalDeviceCmd converts to before sending.
            var unit = UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.Hertz);
            var unitCal = UnitFlyweightFactory.Instance.GetExternalDeviceAttenuationUnit(ExternalDeviceFactorUnitKeys.Dezibel);

            for (var i = 0; i < nrCalPointsOn; i++)
            {
                // On-point i has its frequency at 13 + 2i and its value at 14 + 2i; for i = 1 that
                // is 15 and 16.
                var frequencyIndex = CalFrequency + (i * 2);
                double calFrequency;
                if (!double.TryParse(Fields[frequencyIndex], System.Globalization.NumberStyles.Float, CommunicationFormatProvider.NumberFormatProvider, out calFrequency))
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
                // A constructor failure is rethrown as ArgumentException and leaves validate as an
                // exception. Parse errors, by contrast, return through Failed.
                try
                {
                    calPointEntry = new ExternalDeviceCalibrationPointEntry(calFrequency, unit, calValue, unitCal);
                }
                catch 
                {
                    throw new ArgumentException("No IExternalDeviceCalibrationPointEntry");
                }

                // If the collection refuses the entry, the frequency index of that point is
                // reported.
                if (!_externalDevice.CalibrationPoints.TryAdd(calPointEntry))
                {
                    return Failed(frequencyIndex);
                }
            }

            // Off-points start one index after the off count, at 16 + 2n + 13 - 12 = 17 + 2n, with
            // each value one index later. For n = 2 the first off pair is at 21 and 22.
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

                if (!_externalDevice.CalibrationPointsOff.TryAdd(calPointEntry))
                {
                    return Failed(calVlaueIndex);
                }
            }
            return true;
        }
    }
}
