/*
 * Builds the text command that writes one antenna's data set to the device, and accepts a reply
 * only if it has one field. The constructor checks the antenna and then calls BuildTX. BuildTX
 * calls one Build method per parameter, and each of them appends a formatted string to _cmdSet.
 * BuildCalPoints ends the list with the point count followed by a frequency/factor pair per point.
 * The list is joined into _cmd, and Tx becomes "ANT_DS" plus that text plus EndOfCommand. All
 * building happens in the constructor, so each antenna to send needs its own instance.
 */
using System.Collections;
using System.Text;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using Jalvanor.SRM3006.ObjectModel.Utilities;
using Units = Jalvanor.SRM3006.ObjectModel.Utilities.Units;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.Configuration
{
    /// <summary>
    /// Command setting an antenna configuration for a device
    /// </summary>
    public class SetAntennaCmd : Command
    {
        /// <summary>
        /// _cmd receives the joined parameter text. _cmdSet holds one formatted string per
        /// parameter, in send order. Only BuildTX fills them, and the constructor calls it exactly
        /// once.
        /// </summary>
        private readonly StringBuilder _cmd = new StringBuilder();
        private readonly ArrayList _cmdSet = new ArrayList();

        /// <summary>
        /// Lookup tables read by the switch statements in BuildProperty and BuildChannel. Each enum
        /// case maps to a fixed index, so reordering these arrays changes what is sent.
        /// </summary>
        private readonly string[] _property = new string[] { @"E-FIELD", @"H-FIELD", @"CURRENT", @"E&H-FIELD" };
        private readonly string[] _channel = new string[] { @"1CH", @"3CH", @"LPA", @"DDA", @"DLA1", @"DLA2" };
        /// <summary>
        /// Scratch string shared by every Build method. Its value between calls carries no meaning.
        /// </summary>
        private string _paraString;
        private string _propertyAntenna;

        /// <summary>
        /// Hides the base constant: validate accepts only a reply that splits into exactly one
        /// field.
        /// </summary>
        private new const int LengthOfResponse = 1;
        /// <summary>
        /// Empty is a single space, not an empty string. It is placed before every parameter when
        /// the list is joined.
        /// </summary>
        private const string Apostrophe = @"""";
        private const string Comma = @",";
        private const string Empty = @" ";

        /// <summary>
        /// Standard constructor
        /// </summary>
        public SetAntennaCmd(IAntenna antenna)
            : base(antenna)
        {
            // The base constructor has already been given the antenna by the time this check runs.
            if (antenna == null)
                throw new System.ArgumentException(LanguagePicker.Instance.GetValueForID("ID_NullItem"));
            // Between 2 and 200 calibration points inclusive are accepted. An antenna with 1 or
            // 201 points throws before any text is built.
            if (antenna.CalibrationPoints.Count < 2 || antenna.CalibrationPoints.Count > 200)
                throw new System.ArgumentException(LanguagePicker.Instance.GetValueForID("ID_InvalidNumberOfAntennaCalibrationPoints"));
                  
            BuildTX();

            // Must come after BuildTX, because Tx is made from the finished _cmd.
            Tx = @"ANT_DS" + _cmd + EndOfCommand;
        }

        private void BuildTX()
        {
            // The antenna is read back from Item instead of being passed in. The order of the
            // calls below is the field order of the command, so moving one shifts every later
            // parameter.
            IAntenna antenna = Item as IAntenna;
            BuildShortName(antenna);
            BuildLongName(antenna);
            BuildManufacturer(antenna);
            BuildDeviceName(antenna);
            BuildTypeNumber(antenna);
            BuildSerialNumber(antenna);
            BuildDate(antenna);
            BuildFrequencyMin(antenna);
            BuildFrequencyMax(antenna);
            BuildProperty(antenna);
            BuildMNOL(antenna);
            BuildChannel(antenna);
            BuildCalPoints(antenna);

            // Each entry gets a leading space, and all but the last get a trailing comma. For
            // entries A, B and C this gives " A, B, C", so Tx reads "ANT_DS A, B, C" followed by
            // EndOfCommand.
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

        private void BuildShortName(IAntenna antenna)
        {
            // The name, manufacturer, device name, type number, serial number and both frequency
            // limits are wrapped in double quotes. The date, property, MNOL, channel and all
            // numbers are sent without quotes.
            _paraString = Apostrophe + antenna.ShortName.ToString() + Apostrophe;
            _cmdSet.Add(_paraString);
        }

        private void BuildLongName(IAntenna antenna)
        {
            _paraString = Apostrophe + antenna.LongName.ToString() + Apostrophe;
            _cmdSet.Add(_paraString);
        }

        private void BuildManufacturer(IAntenna antennna)
        {
            _paraString = Apostrophe + antennna.Manufacturer.ToString() + Apostrophe;
            _cmdSet.Add(_paraString);
        }

        private void BuildDeviceName(IAntenna antennna)
        {
            _paraString = Apostrophe + antennna.DeviceName.ToString() + Apostrophe;
            _cmdSet.Add(_paraString);
        }

        private void BuildTypeNumber(IAntenna antennna)
        {
            _paraString = Apostrophe + antennna.TypeNumber.ToString() + Apostrophe;
            _cmdSet.Add(_paraString);
        }

        private void BuildSerialNumber(IAntenna antennna)
        {
            _paraString = Apostrophe + antennna.SerialNumber.ToString() + Apostrophe;
            _cmdSet.Add(_paraString);
        }

        private void BuildDate(IAntenna antenna)
        {
            // Day, month and two-digit year separated by dots, formatted with the communication
            // date provider instead of the current culture.
            _paraString = antenna.CalibrationDate.ToString(@"dd.MM.yy", CommunicationFormatProvider.DateFormatProvider);
            _cmdSet.Add(_paraString);
        }

        private void BuildFrequencyMin(IAntenna antenna)
        {
            // The frequency limits are sent as the antenna's ready-made strings; no unit
            // conversion happens here.
            string tmpMin = antenna.FrequencyMinimumString;
            _paraString = Apostrophe + tmpMin + Apostrophe;
            _cmdSet.Add(_paraString);
        }

        private void BuildFrequencyMax(IAntenna antenna)
        {
            string tmpMax = antenna.FrequencyMaximumString;
            _paraString = Apostrophe + tmpMax + Apostrophe;
            _cmdSet.Add(_paraString);
        }

        private void BuildProperty(IAntenna antenna)
        {
            FieldType tmpProperty = antenna.Property;
            // A FieldType not listed here leaves _propertyAntenna unchanged (null on first use),
            // and that value is still added to the list.
            switch (tmpProperty)
            {
                case FieldType.E_Field:
                    _propertyAntenna = _property[0];
                    break;
                case FieldType.H_Field:
                    _propertyAntenna = _property[1];
                    break;
                case FieldType.Current:
                    _propertyAntenna = _property[2];
                    break;
                case FieldType.EH_Field:
                    _propertyAntenna = _property[3];
                    break;
            }
            _cmdSet.Add(_propertyAntenna);
        }

        private void BuildMNOL(IAntenna antenna)
        {
            // Uses the communication number provider instead of the current culture.
            string tmpMNOL = antenna.MNOL.ToString(CommunicationFormatProvider.NumberFormatProvider);
            _paraString = tmpMNOL;
            _cmdSet.Add(_paraString);
        }

        private void BuildChannel(IAntenna antenna)
        {
            ChannelNo tmpChannel = antenna.Channels;
            string tmpString = string.Empty;
            // An unlisted ChannelNo keeps the empty string, so an empty parameter still fills the
            // channel position.
            switch (tmpChannel)
            {
                case ChannelNo.CH1:
                    tmpString = _channel[0];
                    break;
                case ChannelNo.CH3:
                    tmpString = _channel[1];
                    break;
                case ChannelNo.LPA:
                    tmpString = _channel[2];
                    break;
                case ChannelNo.DDA:
                    tmpString = _channel[3];
                    break;
                case ChannelNo.DLA1:
                    tmpString = _channel[4];
                    break;
                case ChannelNo.DLA2:
                    tmpString = _channel[5];
                    break;
            }
            _cmdSet.Add(tmpString);
        }

        private void BuildCalPoints(IAntenna antenna)
        {
            // The count is added before the points. With 2 points the command carries 12
            // descriptive entries, the count, and 4 point values: 17 entries in all.
            int tmpCalPoints = antenna.CalibrationPoints.Count;
            _paraString = tmpCalPoints.ToString();
            _cmdSet.Add(_paraString);
            CalPoints(antenna, tmpCalPoints);
        }

        private void CalPoints(IAntenna antenna, int calPoints)
        {
            string tmpFrequency;
            string tmpFactor;
            double factorFrequency;
            double factorFactor;
            float factor = 0f;

            // Points are sent in frequency order. A null list, or one whose size differs from
            // CalibrationPoints, throws instead of sending a partial set.
            var values = antenna.CalibrationPoints.GetFrequencySortedCalPoints();

            if (values == null || values.Count != antenna.CalibrationPoints.Count)
            {
                throw new System.ArgumentException(LanguagePicker.Instance.GetValueForID("ID_NullItem"));
            }

            // Each point adds two entries. The first is its frequency converted to hertz. The
            // second is its calibration value converted to dBi for current antennas and to dB per
            // metre for all others. The frequency in megahertz is passed into that conversion, and
            // the result is narrowed to float before formatting.
            for (int i = 0; i < calPoints; i++)
            {
                var calPoint = values[i];

                var frequencyUnit = calPoint.FrequencyUnit;
                factorFrequency = Units.SrmUnitConverter.Convert(calPoint.Frequency,
                    frequencyUnit, Units.UnitFlyweightFactory.Instance.GetCombinedSIUnit(Units.CombinedSIUnitKeys.Hertz));
                factorFactor = Units.SrmUnitConverter.Convert(calPoint.Frequency,
                    frequencyUnit, Units.UnitFlyweightFactory.Instance.GetCombinedSIUnit(Units.CombinedSIUnitKeys.MegaHertz));

                tmpFrequency = factorFrequency.ToString(CommunicationFormatProvider.NumberFormatProvider);
                _cmdSet.Add(tmpFrequency);

                factor = (float)Units.SrmUnitConverter.Convert(calPoint.CalValue,
                    factorFactor, calPoint.AntennaFactorUnit,
                    antenna.Property == FieldType.Current ? Units.UnitFlyweightFactory.Instance.GetAntennaFactorUnit(Units.AntennaFactorUnitKeys.DezibelIsotropic) : Units.UnitFlyweightFactory.Instance.GetAntennaFactorUnit(Units.AntennaFactorUnitKeys.DezibelPerMeter));
                tmpFactor = factor.ToString(CommunicationFormatProvider.NumberFormatProvider);
                _cmdSet.Add(tmpFactor);
            }
        }

        /// <summary>
        /// Accepts a reply only if the base checks pass and it has exactly one field.
        /// </summary>
        public override bool validate()
        {
            if (!base.validate()) return false;
            if (Fields.Length != LengthOfResponse) return false;

            return true;
        }
    }
}
