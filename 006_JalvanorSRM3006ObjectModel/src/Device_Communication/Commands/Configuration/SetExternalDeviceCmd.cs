/*
 * Builds the command that writes an external device's full data set to the instrument. The
 * constructor checks the calibration point counts. BuildTX then collects each parameter as a
 * string in _cmdSet, in the same order GetExternalDeviceCmd reads them. The off frequency limits,
 * off MNOL and off point table are added only for a switchable device. The collected parameters
 * are joined into _cmd, and the reply is accepted only as a single field.
 */
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using Jalvanor.SRM3006.ObjectModel.Utilities;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryExternalDevice;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryExternalDevice.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.Configuration
{
    internal class SetExternalDeviceCmd : Command
    {
        private const string Apostrophe = "\"";
        private const string Comma = ",";
        /// <summary>
        /// The separator placed before every parameter; it is a single space, not an empty string.
        /// </summary>
        private const string Empty = " ";
        private const int LengthOfResponse = 1;

        /// <summary>
        /// Holds the joined parameter list that follows the command keyword.
        /// </summary>
        private readonly StringBuilder _cmd = new StringBuilder();
        /// <summary>
        /// Parameters collected in wire order by the Build methods, before they are joined.
        /// </summary>
        private readonly ArrayList _cmdSet = new ArrayList();
        /// <summary>
        /// Shared scratch string that each Build method fills before adding it to _cmdSet.
        /// </summary>
        private string _paraString;

        public SetExternalDeviceCmd(IExternalDevice externalDevice)
            : base(externalDevice)
        {
            if (externalDevice == null)
            {
                throw new ArgumentException(LanguagePicker.Instance.GetValueForID("ID_NullItem"));
            }

            // Requires 2 to 100 on-points, and either no off-points or 2 to 100 of them. The
            // off-point rule applies even when the device is not switchable. Example: 1 off-point
            // is rejected, while 0 is accepted.
            if ((externalDevice.CalibrationPoints.Count < 2) || (externalDevice.CalibrationPoints.Count > 100) 
                || (((externalDevice.CalibrationPointsOff.Count != 0) && (externalDevice.CalibrationPointsOff.Count < 2)) || (externalDevice.CalibrationPointsOff.Count > 100)))
            {
                throw new ArgumentException(LanguagePicker.Instance.GetValueForID("ID_InvalidNumberOfCableCalibrationPoints"));
            }
            // _cmd has to be filled before Tx is composed from it.
            BuildTX();
            Tx = "EXT_DEV_DS" + _cmd + EndOfCommand;
        }

        private void BuildTX()
        {
            var externalDevice = Item as IExternalDevice;

            BuildShortName(externalDevice);
            BuildLongName(externalDevice);
            BuildManufacturer(externalDevice);
            BuildDeviceName(externalDevice);
            BuildTypeNumber(externalDevice);
            BuildSerialNumber(externalDevice);
            BuildDate(externalDevice);
            BuildExtDeviceType(externalDevice);
            BuildSwitchable(externalDevice);
            BuildFrequencyMinOn(externalDevice);
            BuildFrequencyMaxOn(externalDevice);
            BuildMnolOn(externalDevice);
            BuildCalPointsOn(externalDevice);
            // A non-switchable device sends nothing after its on-point table, so the reply parser
            // sees no off section.
            if (externalDevice.Switchable)
            {
                BuildFrequencyMinOff(externalDevice);
                BuildFrequencyMaxOff(externalDevice);
                BuildMnolOff(externalDevice);
                BuildCalPointsOff(externalDevice);
            }
            // Joins the parameters with a leading space each and a comma after all but the last.
            // For example, "\"A\"" and "\"B\"" become " \"A\", \"B\"", so Tx begins "EXT_DEV_DS
            // \"A\",".
            for (int i = 0; i < _cmdSet.Count; i++)
            {
                if (i == _cmdSet.Count - 1)
                {
                    _paraString = Empty + _cmdSet[i];
                }
                else
                {
                    _paraString = Empty + _cmdSet[i] + Comma;
                }
                _cmd.Append(_paraString);
            }
        }

        private void BuildShortName(IExternalDevice externalDevice)
        {
            // Text parameters are wrapped in double quotes; numbers, date, device type and the
            // YES/NO flag are not.
            _paraString = Apostrophe + externalDevice.ShortName.ToString() + Apostrophe;
            _cmdSet.Add(_paraString);
        }

        private void BuildLongName(IExternalDevice externalDevice)
        {
            _paraString = Apostrophe + externalDevice.LongName.ToString() + Apostrophe;
            _cmdSet.Add(_paraString);
        }

        private void BuildManufacturer(IExternalDevice externalDevice)
        {
            _paraString = Apostrophe + externalDevice.Manufacturer.ToString() + Apostrophe;
            _cmdSet.Add(_paraString);
        }

        private void BuildDeviceName(IExternalDevice externalDevice)
        {
            _paraString = Apostrophe + externalDevice.DeviceName.ToString() + Apostrophe;
            _cmdSet.Add(_paraString);
        }

        private void BuildTypeNumber(IExternalDevice externalDevice)
        {
            _paraString = Apostrophe + externalDevice.TypeNumber.ToString() + Apostrophe;
            _cmdSet.Add(_paraString);
        }

        private void BuildSerialNumber(IExternalDevice externalDevice)
        {
            _paraString = Apostrophe + externalDevice.SerialNumber.ToString() + Apostrophe;
            _cmdSet.Add(_paraString);
        }

        private void BuildDate(IExternalDevice externalDevice)
        {
            // The date goes out as day.month.two-digit-year, using the communication date format
            // provider.
            _paraString = externalDevice.CalibrationDate.ToString("dd.MM.yy", CommunicationFormatProvider.DateFormatProvider);
            _cmdSet.Add(_paraString);
        }

        private void BuildExtDeviceType(IExternalDevice externalDevice)
        {
            // The device type is sent as its ToString text, which is the value
            // GetExternalDeviceCmd passes to TrySetDeviceType.
            _paraString = externalDevice.ExternalDeviceType.ToString();
            _cmdSet.Add(_paraString);
        }

        private void BuildSwitchable(IExternalDevice externalDevice)
        {
            // Uses the same "YES" text that the reply parser compares against.
            if (externalDevice.Switchable)
            {
                _paraString = "YES";
            }
            else
            {
                _paraString = "NO";
            }
            _cmdSet.Add(_paraString);
        }

        private void BuildFrequencyMinOn(IExternalDevice externalDevice)
        {
            BuildFrequency(externalDevice.FrequencyMinimumString);
        }

        private void BuildFrequencyMaxOn(IExternalDevice externalDevice)
        {
            BuildFrequency(externalDevice.FrequencyMaximumString);
        }

        private void BuildMnolOn(IExternalDevice externalDevice)
        {
            // MNOL uses the communication number format so the decimal separator matches what the
            // parser expects.
            _paraString = externalDevice.MNOL.ToString(CommunicationFormatProvider.NumberFormatProvider);
            _cmdSet.Add(_paraString);
        }

        /// <summary>
        /// Writes the point count first, followed by the frequency/value pairs.
        /// </summary>
        private void BuildCalPointsOn(IExternalDevice externalDevice)
        {
            var len = externalDevice.CalibrationPoints.Count;
            _paraString = len.ToString();
            _cmdSet.Add(_paraString);
            CalPoints(externalDevice.CalibrationPoints);
        }

        private void BuildFrequencyMinOff(IExternalDevice externalDevice)
        {
            BuildFrequency(externalDevice.FrequencyMinimumOffString);
        }

        private void BuildFrequencyMaxOff(IExternalDevice externalDevice)
        {
            BuildFrequency(externalDevice.FrequencyMaximumOffString);
        }

        private void BuildMnolOff(IExternalDevice externalDevice)
        {
            _paraString = externalDevice.MNOLOff.ToString(CommunicationFormatProvider.NumberFormatProvider);
            _cmdSet.Add(_paraString);
        }

        private void BuildCalPointsOff(IExternalDevice externalDevice)
        {
            var len = externalDevice.CalibrationPointsOff.Count;
            _paraString = len.ToString();
            _cmdSet.Add(_paraString);
            CalPoints(externalDevice.CalibrationPointsOff);
        }

        private void BuildFrequency(string aFrequenyAsString)
        {
            _paraString = Apostrophe + aFrequenyAsString + Apostrophe;
            _cmdSet.Add(_paraString);
        }

        /// <summary>
        /// Emits the points sorted by frequency. Each frequency is converted to hertz and each
        /// value to the Dezibel attenuation unit, so points stored in other units go out in a
        /// single scale.
        /// </summary>
        private void CalPoints(IExternalDeviceCalibrationPointCollection aCalibrationPointCollection)
        {
            var count = aCalibrationPointCollection.Count;
            var unit = UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.Hertz);
            var unitCal = UnitFlyweightFactory.Instance.GetExternalDeviceAttenuationUnit(ExternalDeviceFactorUnitKeys.Dezibel);

            List<IExternalDeviceCalibrationPointEntry> sortedCalPoints = aCalibrationPointCollection.GetFrequencySortedCalPoints();
            // A missing sorted list, or one whose length differs from the collection's count,
            // stops the build with an ArgumentException.
            if (sortedCalPoints == null || sortedCalPoints.Count != count)
            {
                throw new ArgumentException(LanguagePicker.Instance.GetValueForID("ID_NullItem"));
            }

            for (var i = 0; i < count; i++)
            {
                // append frequency and attenuation of each cal point
                var calPoint = sortedCalPoints[i];
                double frequency = SrmUnitConverter.Convert(calPoint.Frequency, calPoint.FrequencyUnit, unit);
                string frequencyString = frequency.ToString(CommunicationFormatProvider.NumberFormatProvider);
                _cmdSet.Add(frequencyString);

                // The converted value is narrowed back to float before formatting, matching the
                // float used when the reply is parsed.
                float insertionAttenuation = (float)SrmUnitConverter.Convert((double)calPoint.CalValue, calPoint.CalUnit, unitCal);
                string attenuationString = insertionAttenuation.ToString(CommunicationFormatProvider.NumberFormatProvider);
                _cmdSet.Add(attenuationString);
            }
        }

        public override bool validate()
        {
            if (!base.validate())
            {
                return false;
            }

            // The command succeeds only when the reply has exactly one field.
            if (Fields.Length != 1)
            {
                return false;
            }
            return true;
        }
    }
}
