/*
 * Builds the ANT_DS? query for one antenna and, in validate, copies the fields of the reply into
 * that antenna. The antenna's IsDataValid is cleared when the command is created and set only
 * after every field has been parsed and accepted. Each field is handled in a fixed order, and the
 * first failure ends validate with the failing field's index passed to Failed. The reply carries
 * fourteen fixed positions before the calibration data. Calibration frequency and value pairs
 * follow, and their count must agree with the total number of fields.
 */
using System;
using System.Globalization;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.AntennaFactorConverter.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.Configuration
{
    public class GetAntennaCmd : Command
    {
        #region Fields
        /// <summary>
        /// 14 fixed fields plus at least 2 calibration points of 2 fields each gives 18.
        /// </summary>
        private const int FieldMinSize = 18;
        private const int FieldWithoutCalPoints = 14;
        private const int NumberCalPointsMin = 2;
        private const int NumberCalPointsMax = 200;

        /// <summary>
        /// Frequency bound strings longer than 15 characters are rejected before they are handed to
        /// the antenna.
        /// </summary>
        private const int FMinMaxMaxStringSize = 15;

        /// <summary>
        /// Zero-based positions of each item in the parsed reply Fields array. CalFrequency and
        /// CalValue are the positions for the first calibration pair only; later pairs are offset
        /// by 2 for each point.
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
        #endregion

        #region ConstructorsAndDestructors
        internal GetAntennaCmd(IAntenna antenna) : base(antenna)
        {
            if (antenna == null)
            {
                throw new ArgumentException("No Antenna");
            }
            _antenna = antenna;
            // Marks the antenna's data as not valid until a full reply has been applied, so a
            // failed or partial reply leaves it marked invalid.
            _antenna.IsDataValid = false;
            // Requests the data set for the antenna by its long name, in double quotes.
            Tx = "ANT_DS? \"" + antenna.LongName + "\"" + EndOfCommand;
        }
        #endregion

        #region Methods
        public override bool validate()
        {
            if (!base.validate())
            {
                return false;
            }
            // Guards the fixed-position lookups below; the exact count is checked later, once the
            // number of points is known.
            if (Fields.Length < FieldMinSize)
            {
                return false;
            }
            if (!_antenna.TrySetShortName(Fields[ShortName]))
            {
                return Failed(ShortName);
            }
            // The long name is not set from the reply, but compared with the name that was sent in
            // the query.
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
            // The property has to be stored before SetCalibrationPoints runs, because the
            // calibration unit is chosen from it.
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
            _antenna.IsDataValid = true;
            return true;
        }

        private bool SetCalibrationDate()
        {
            DateTime dateTime;
            // The date is parsed with the communication format provider rather than the current
            // culture; both a parse failure and a rejection by the antenna report the Date field.
            if (!DateTime.TryParse(Fields[Date], CommunicationFormatProvider.DateFormatProvider, DateTimeStyles.None, out dateTime))
            {
                return Failed(Date);
            }
            return _antenna.TrySetCalibrationDate(dateTime) || Failed(Date);
        }

        private bool SetFrequencyMinMax()
        {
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
            return _antenna.TrySetFrequencyMaximum(Fields[FrequencyMax]) || Failed(FrequencyMax);
        }

        private bool SetProperty()
        {
            // Upper-casing makes the match case-insensitive, so "e-field" and "E-Field" both map
            // to E_Field. The result of TrySetProperty is returned as it is.
            string field = Fields[Property].ToUpper();
            switch (field)
            {
                case "E-FIELD":
                    {
                        return _antenna.TrySetProperty(FieldType.E_Field);
                    }
                case "H-FIELD":
                    {
                        return _antenna.TrySetProperty(FieldType.H_Field);
                    }
                case "CURRENT":
                    {
                        return _antenna.TrySetProperty(FieldType.Current);
                    }
                case "E&H-FIELD":
                    {
                        return _antenna.TrySetProperty(FieldType.EH_Field);
                    }
                default:
                    {
                        return Failed(Property);
                    }
            }
        }

        private bool SetMNOL()
        {
            float value;
            // Parsed as a float with the communication number format; an unparsable text or a
            // value the antenna rejects both report the Mnol field.
            if (!float.TryParse(Fields[Mnol], NumberStyles.Float, CommunicationFormatProvider.NumberFormatProvider, out value))
            {
                return Failed(Mnol);
            }
            return _antenna.TrySetMNOL(value) || Failed(Mnol);
        }

        private bool SetChannel()
        {
            // The channel text is upper-cased, so "dla1" matches DLA1 the same way the property
            // field does.
            string upper = Fields[Channel].ToUpper();
            switch (upper)
            {
                case "1CH":
                    {
                        return _antenna.TrySetChannels(ChannelNo.CH1);
                    }
                case "3CH":
                    {
                        return _antenna.TrySetChannels(ChannelNo.CH3);
                    }
                case "DDA":
                    {
                        return _antenna.TrySetChannels(ChannelNo.DDA);
                    }
                case "LPA":
                    {
                        return _antenna.TrySetChannels(ChannelNo.LPA);
                    }
                case "DLA1":
                    {
                        return _antenna.TrySetChannels(ChannelNo.DLA1);
                    }
                case "DLA2":
                    {
                        return _antenna.TrySetChannels(ChannelNo.DLA2);
                    }
                default:
                    {
                        return Failed(Channel);
                    }
            }
        }

        private bool SetCalibrationPoints()
        {
            short num;
            if (!short.TryParse(Fields[CalPoints], out num))
            {
                return Failed(CalPoints);
            }
            if (num < NumberCalPointsMin || num > NumberCalPointsMax)
            {
                return Failed(CalPoints);
            }
            // With 3 points the reply must have exactly 14 + 6 = 20 fields; pair i is read from
            // positions 13 + 2i and 14 + 2i, so the last pair sits at 17 and 18.
            if (Fields.Length != FieldWithoutCalPoints + 2 * num)
            {
                return Failed(CalPoints);
            }
            ICombinedSIUnit hertzUnit = UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.Hertz);
            // Current-type antennas get calibration values in DezibelIsotropic; all other field
            // types use DezibelPerMeter.
            IUnitAntennaFactor unit = (_antenna.Property != FieldType.Current) ? UnitFlyweightFactory.Instance.GetAntennaFactorUnit(AntennaFactorUnitKeys.DezibelPerMeter) : UnitFlyweightFactory.Instance.GetAntennaFactorUnit(AntennaFactorUnitKeys.DezibelIsotropic);
            for (int i = 0; i < num; i++)
            {
                double value;
                if (!double.TryParse(Fields[CalFrequency + i * 2], NumberStyles.Float, CommunicationFormatProvider.NumberFormatProvider, out value))
                {
                    return Failed(CalFrequency + i * 2);
                }
                float value2;
                if (!float.TryParse(Fields[CalValue + i * 2], NumberStyles.Float, CommunicationFormatProvider.NumberFormatProvider, out value2))
                {
                    return Failed(CalFrequency + i * 2);
                }
                IAntennaCalibrationPointEntry iItemBase;
                // A null-argument failure from the entry constructor is turned into an
                // ArgumentException and thrown, rather than reported as a failed field.
                try
                {
                    iItemBase = new AntennaCalibrationPointEntry(value, hertzUnit, value2, unit);
                }
                catch (ArgumentNullException)
                {
                    throw new ArgumentException("No IAntennaCalibrationPointEntry");
                }
                // A point the collection rejects stops parsing, but points already added before it
                // stay in CalibrationPoints.
                if (!_antenna.CalibrationPoints.TryAdd(iItemBase))
                {
                    return Failed(CalFrequency + i * 2);
                }
            }
            return true;
        }
        #endregion
    }
}
