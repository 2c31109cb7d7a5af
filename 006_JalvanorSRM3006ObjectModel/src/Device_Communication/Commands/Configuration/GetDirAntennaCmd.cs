/*
 * Requests one directional antenna's calibration record from the device and copies the parsed
 * reply into the IAntenna the command was built for. The constructor marks the antenna's data
 * invalid and builds the query from its Coding value. Then validate checks the reply fields in a
 * fixed order (names, date, frequency limits, field property, MNOL, channel layout, calibration
 * points) and stops at the first rejection. This order matters, because SetCalibrationPoints
 * chooses the antenna-factor unit from the Property that SetProperty has just set. IsDataValid
 * becomes true only after all steps pass, while values accepted before a rejection stay on the
 * antenna.
 */
namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.Configuration
{
	using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
	using Jalvanor.SRM3006.ObjectModel.Lib_Konfig;
	using System;
	using System.Globalization;
    using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna;
    using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna.Interfaces;
    using Jalvanor.SRM3006.ObjectModel.Utilities;
    using Jalvanor.SRM3006.ObjectModel.Utilities.Units;
    using Jalvanor.SRM3006.ObjectModel.Utilities.Units.AntennaFactorConverter.Interfaces;
    using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;

	/// <summary>
	/// Reading of probe calibration data.
	/// </summary>
    public class GetDirAntennaCmd : Command
    {
        /// <summary>
        /// Smallest field count that is accepted: FieldWithoutCalPoints plus two fields for each of
        /// the NumberCalPointsMin points, so 14 + 2*2 = 18.
        /// </summary>
        private const int FieldMinSize = 18;
        /// <summary>
        /// Fixed part of the exact count checked in SetCalibrationPoints; the reply must hold this
        /// number plus two fields per point.
        /// </summary>
        private const int FieldWithoutCalPoints = 14;
        private const int NumberCalPointsMin = 2;
        private const int NumberCalPointsMax = 200;
        /// <summary>
        /// Maximum raw text length of the minimum and maximum frequency fields.
        /// </summary>
        private const int FMinMaxMaxStringSize = 15;

        /// <summary>
        /// Reply field positions. Property, MNOL and channel sit at 9 to 11, so the
        /// frequency/factor pairs start at 13, and point i is read at 13 + 2i and 14 + 2i.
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
        private const int Property = 9;
        private const int Mnol = 10;
        private const int Channel = 11;
        private const int CalPoints = 12;
        private const int CalFrequency = 13;
        private const int CalValue = 14;

        private readonly IAntenna _antenna;
        /// <summary>
        /// Initializes a new instance of the GetDirAntennaCmd class.
        /// </summary>
        /// <param name="antenna">antenna to read from device</param>
        internal GetDirAntennaCmd(IAntenna antenna)
            : base(antenna)
        {
            if (antenna == null)
            {
                throw new ArgumentException("No Antenna");
            }

            _antenna = antenna;

            // Reset so that the antenna counts as valid only after a later validate call has
            // accepted a complete reply.
            _antenna.IsDataValid = false;

            // Unlike the cable query, the Coding value is appended without surrounding quotes.
            Tx = "DIR_ANT_DS? " + antenna.Coding + EndOfCommand;
        }

        /// <summary>
        /// validates it.
        /// </summary>
        /// <returns> Returns true if command and data is valid and correct regarding the protocol in CommandProtocolAnalyzer.</returns>
        public override bool validate()
        {
            if (!base.validate())
            {
                return false;
            }

            // Ensures that every fixed index read below exists; a shorter reply returns false
            // without calling Failed.
            if (Fields.Length < FieldMinSize)
            {
                return false;
            }

            if (!_antenna.TrySetShortName(Fields[ShortName]))
            {
                return Failed(ShortName);
            }

            // The long name must match the antenna this command was built for; it is compared, not
            // set.
            if (_antenna.LongName != Fields[LongName])
            {
                return Failed(LongName);
            }

            if (!_antenna.TrySetManufacturer(Fields[Manufacturer]))
            {
                return Failed(Manufacturer);
            }

            if (!_antenna.TrySetDeviceName(Fields[DeviceName]))
            {
                return Failed(DeviceName);
            }

            if (!_antenna.TrySetTypeNumber(Fields[TypeNumber]))
            {
                return Failed(TypeNumber);
            }

            if (!_antenna.TrySetSerialNumber(Fields[SerialNumber]))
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

            // Must run before SetCalibrationPoints, which reads _antenna.Property to choose the
            // factor unit.
            if (!SetProperty())
            {
                return false;
            }

            if (!SetMNOL())
            {
                return false;
            }

            if (!SetChannel())
            {
                return false;
            }

            if (!SetCalibrationPoints())
            {
                return false;
            }

            // Set only when every step above succeeded.
            _antenna.IsDataValid = true;

            return true;
        }

        private bool SetCalibrationDate()
        {
            DateTime date;
            if (!DateTime.TryParse(Fields[Date], CommunicationFormatProvider.DateFormatProvider, DateTimeStyles.None, out date))
            {
                return Failed(Date);
            }

            if (!_antenna.TrySetCalibrationDate(date))
            {
                return Failed(Date);
            }

            return true;
        }

        private bool SetFrequencyMinMax()
        {
            // Each frequency text is length-checked before its setter, so a value that is too long
            // never reaches the antenna.
            if (Fields[FrequencyMin].Length > FMinMaxMaxStringSize)
            {
                return Failed(FrequencyMin);
            }
            if (!_antenna.TrySetFrequencyMinimum(Fields[FrequencyMin]))
            {
                return Failed(FrequencyMin);
            }
            if (Fields[FrequencyMax].Length > FMinMaxMaxStringSize)
            {
                return Failed(FrequencyMax);
            }
            if (!_antenna.TrySetFrequencyMaximum(Fields[FrequencyMax]))
            {
                return Failed(FrequencyMax);
            }
            return true;
        }

        private bool SetProperty()
        {
            // Upper-casing makes the match case-insensitive, so "e-field" maps to
            // FieldType.E_Field. ToUpper follows the current culture's casing rules.
            string property = Fields[Property].ToUpper();
            switch (property)
            {
                case "E-FIELD":
                    return _antenna.TrySetProperty(FieldType.E_Field);

                case "H-FIELD":
                    return _antenna.TrySetProperty(FieldType.H_Field);

                case "CURRENT":
                    return _antenna.TrySetProperty(FieldType.Current);

                case "E&H-FIELD":
                    return _antenna.TrySetProperty(FieldType.EH_Field);

                // Only unknown text goes through Failed. When TrySetProperty rejects a known
                // value, its false is returned directly.
                default:
                    return Failed(Property);
            }
        }

        private bool SetMNOL()
        {
            float MNOL;
            if (!float.TryParse(Fields[Mnol], NumberStyles.Float, CommunicationFormatProvider.NumberFormatProvider, out MNOL))
            {
                return Failed(Mnol);
            }

            // A value that parses but is refused by TrySetMNOL is reported on the same field index
            // as a parse error.
            if (!_antenna.TrySetMNOL(MNOL))
            {
                return Failed(Mnol);
            }

            return true;
        }

        private bool SetChannel()
        {
            // Matched after upper-casing, so "1ch" selects ChannelNo.CH1. As in SetProperty, when
            // the setter rejects a known value its false is returned without calling Failed.
            string channel = Fields[Channel].ToUpper();
            switch (channel)
            {
                case "1CH":
                    return _antenna.TrySetChannels(ChannelNo.CH1);

                case "3CH":
                    return _antenna.TrySetChannels(ChannelNo.CH3);

                case "DDA":
                    return _antenna.TrySetChannels(ChannelNo.DDA);

                case "LPA":
                    return _antenna.TrySetChannels(ChannelNo.LPA);

                case "DLA1":
                    return _antenna.TrySetChannels(ChannelNo.DLA1);

                case "DLA2":
                    return _antenna.TrySetChannels(ChannelNo.DLA2);

                default:
                    return Failed(Channel);
            }
        }

        private bool SetCalibrationPoints()
        {
            short calNumber;
            // The count is parsed with short.TryParse and no format provider, then limited to the
            // range 2 to 200.
            if (!short.TryParse(Fields[CalPoints], out calNumber))
            {
                return Failed(CalPoints);
            }
            if ((calNumber < NumberCalPointsMin) || (calNumber > NumberCalPointsMax))
            {
                return Failed(CalPoints);
            }
            // Requires an exact match. For example, 4 points need 14 + 8 = 22 fields, read as
            // pairs at 13/14, 15/16, 17/18 and 19/20.
            if (Fields.Length != FieldWithoutCalPoints + 2 * calNumber)
            {
                return Failed(CalPoints);
            }

            ICombinedSIUnit hertz = UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.Hertz);
            IUnitAntennaFactor unitAntennaFactor;
            // Current-type antennas get their factors in DezibelIsotropic, and every other
            // property uses DezibelPerMeter. This relies on SetProperty having run earlier in
            // validate.
            if (_antenna.Property == FieldType.Current)
            {
                unitAntennaFactor = UnitFlyweightFactory.Instance.GetAntennaFactorUnit(AntennaFactorUnitKeys.DezibelIsotropic);
            }
            else
            {
                unitAntennaFactor = UnitFlyweightFactory.Instance.GetAntennaFactorUnit(AntennaFactorUnitKeys.DezibelPerMeter);
            }

            for (int i = 0; i < calNumber; i++)
            {
                double frequency;
                // fieldPosition and value are absolute indices, so Failed receives the exact
                // position of the bad field.
                int fieldPosition = CalFrequency + (i * 2);
                if (!double.TryParse(Fields[fieldPosition], NumberStyles.Float, CommunicationFormatProvider.NumberFormatProvider, out frequency))
                {
                    return Failed(fieldPosition);
                }
                int value = CalValue + (i * 2);
                float antennaFactor;
                if (!float.TryParse(Fields[value], NumberStyles.Float, CommunicationFormatProvider.NumberFormatProvider, out antennaFactor))
                {
                    return Failed(value);
                }

                IAntennaCalibrationPointEntry antennaCalibrationEntry;
                // Only an ArgumentNullException from the entry constructor is turned into an
                // ArgumentException; other exceptions propagate unchanged. In both cases the
                // method throws rather than returning false.
                try
                {
                    antennaCalibrationEntry = new AntennaCalibrationPointEntry(frequency, hertz, antennaFactor, unitAntennaFactor);
                }
				catch (ArgumentNullException)
				{
					throw new ArgumentException("No IAntennaCalibrationPointEntry");
                }

                // Each point is added to the antenna's existing collection, which this method does
                // not clear. Points added before a rejected one stay in it, and the rejection is
                // reported against CalPoints.
                if (!_antenna.CalibrationPoints.TryAdd(antennaCalibrationEntry))
                {
                    return Failed(CalPoints);
                }
            }

            return true;
        }
    }
}
