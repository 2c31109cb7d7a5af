/*
 * Sends the antenna-dataset query and, during validate, parses the reply fields into a new
 * JalvanorAntenna that is added to the configuration's antenna list. Parsing follows a fixed
 * order: names and identifiers, calibration date, frequency limits, property, MNOL, channel count
 * and calibration points, and it stops at the first rejected field. The antenna is flagged invalid
 * while it is being filled and flagged valid only after every step succeeds, so a failed parse
 * leaves a partly filled antenna in the list with IsDataValid false. The reply length must match
 * the number of calibration points the reply itself announces.
 */
using System;
using System.Globalization;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.AntennaFactorConverter.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;


namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.Configuration
{
    internal class GetAntennaAutoCmd : Command
    {

        #region Definitions

        /// <summary>
        /// Equals FieldWithoutCalPoints plus two fields for each of the minimum two calibration
        /// points (14 + 2*2), so every fixed index up to CalValue can be read safely before the
        /// exact length check.
        /// </summary>
        private const int FieldMinSize = 18;


        // --------------------- Lengths --------------------------

        private const int FieldWithoutCalPoints = 14;  //SET + other fields without calpoints

        /// <summary>
        /// Inclusive range for the calibration point count read from the reply.
        /// </summary>
        private const int NumberCalPointsMin = 2;
        private const int NumberCalPointsMax = 200;

        /// <summary>
        /// Upper limit on the raw text length of each frequency limit, checked before the antenna
        /// parses it.
        /// </summary>
        private const int FMinMaxMaxStringSize = 15;




        /// <summary>
        /// The antenna filled by the current validate call; the Set helpers write to it and may
        /// only run after it has been created.
        /// </summary>
        private IAntenna _antenna;

        // --------------------- Index Table ---------------------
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
        /// <summary>
        /// Calibration pairs start at these two indices and advance by two per point.
        /// </summary>
        private const int CalFrequency = 13;
        private const int CalValue = 14;

        // -------------------- Must be the same sequence as in enumeration ------------------
        private readonly String[] _property = { "E-FIELD", "H-FIELD", "CURRENT" };
        /// <summary>
        /// SetChannel maps position 0 to ChannelNo.CH1 and position 1 to ChannelNo.CH3.
        /// </summary>
        private readonly String[] _channel = { "1CH", "3CH" };

        #endregion

        /// <summary>
        /// 
        /// </summary>
        /// <param name="configuration">IN: contains all the Antennas (By reference). this must be an input an output because configuration has all the antennas and checkstate</param>
        public GetAntennaAutoCmd(ILibraryBase configuration) : base(configuration)
        {
            if (configuration == null)
            {
                throw new ArgumentException();
            }
            // The query carries no arguments; the configuration passed in is the object that
            // receives the parsed antenna.
            this.Tx = "ANT_DS_AUTO?" + EndOfCommand;
        }

        public override bool validate()
        {
            var retVal = base.validate();

            if (retVal == false)
            {
                return true;
            }

            // Short replies are rejected before any field is indexed.
            if (Fields.Length < FieldMinSize)
            {
                return false;
            }

            // The antenna list is reached through the item given to the command, which must be an
            // ILibraryBase.
            var lLibraryBase = Item as ILibraryBase;

            if (lLibraryBase == null)
            {
                return false;
            }

            #region  Generate new Antenna and Init Fields
            try
            {
                // Construction and Add share one guard, so any exception from either is reported
                // as a long-name failure.
                _antenna = new JalvanorAntenna(Fields[LongName]);
                _antenna.IsDataValid = false;

                // The antenna is added before the remaining fields are parsed, so it stays in the
                // list even when a later step fails.
                lLibraryBase.Antennas.Add(_antenna);
            }
            catch (Exception)
            {
                return Failed(LongName);
            }

            // Each setter failure is reported through Failed with that field's index and ends
            // parsing at that field.
            if (!_antenna.TrySetShortName(Fields[ShortName]))
            {
                return Failed(ShortName);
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

            // Property must be set before SetCalibrationPoints, which chooses the dB unit from it.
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
            #endregion

            // Reached only when every step above has succeeded.
            _antenna.IsDataValid = true;
            return true;
        }

        private bool SetCalibrationDate()
        {
            //------------------------CALIBRATION DATE--------------------------------
            DateTime value;
            // Parsed with the communication date format and no extra styles; both a parse failure
            // and rejection by the antenna are reported against Date.
            if (!DateTime.TryParse(Fields[Date], CommunicationFormatProvider.DateFormatProvider, DateTimeStyles.None, out value))
            {
                return Failed(Date);
            }
            if (!_antenna.TrySetCalibrationDate(value))
            {
                return Failed(Date);
            }
            return true;
        }

        private bool SetFrequencyMinMax()
        {
            //------------------------FREQUENCY MIN------------------------------

            {
                // Text longer than 15 characters is rejected; the strings are handed to the
                // antenna unparsed.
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
            }
            return true;
        }

        private bool SetProperty()
        {

            //------------------------ Type --------------------------------
            var index = -1;
            // Matching ignores case through ToUpper, e.g. "e-field" becomes "E-FIELD", index 0,
            // FieldType.E_Field.
            var temp = Fields[Property].ToUpper();
            for (var i = 0; i < _property.Length; i++)
            {
                if (_property[i] == temp)
                {
                    index = i;
                    break;
                }
            }
            if (index == -1)
            {
                return Failed(Property);
            }
            // A found index is always 0 to 2, so each possible match has its own case.
            switch (index)
            {
                case 0:
                    if (_antenna.TrySetProperty(FieldType.E_Field) == false)
                    {
                        return Failed(Property);
                    }
                    break;
                case 1:
                    if (_antenna.TrySetProperty(FieldType.H_Field) == false)
                    {
                        return Failed(Property);
                    }
                    break;
                case 2:
                    if (_antenna.TrySetProperty(FieldType.Current) == false)
                    {
                        return Failed(Property);
                    }
                    break;
            }

            return true;
        }

        private bool SetMNOL()
        {
#pragma warning disable 168
            //------------------------MNOL VALUE--------------------------------
            float value;
            // Parsed with the communication number format, so the decimal separator does not
            // depend on the local culture.
            if (!float.TryParse(Fields[Mnol], NumberStyles.Float, CommunicationFormatProvider.NumberFormatProvider, out value))
            {
                return Failed(Mnol);
            }
            if (!_antenna.TrySetMNOL(value))
            {
                return Failed(Mnol);
            }
            return true;
        }

        private bool SetChannel()
        {
            var index = -1;
            // Matching ignores case, e.g. "3ch" becomes "3CH", index 1, ChannelNo.CH3.
            var temp = Fields[Channel].ToUpper();
            for (var i = 0; i < _channel.Length; i++)
            {
                if (_channel[i] == temp)
                {
                    index = i;
                    break;
                }
            }
            if (index == -1)
            {
                return false;
            }
            switch (index)
            {
                case 0:
                    if (_antenna.TrySetChannels(ChannelNo.CH1) == false)
                    {
                        return Failed(Channel);
                    }
                    break;
                case 1:
                    if (_antenna.TrySetChannels(ChannelNo.CH3) == false)
                    {
                        return Failed(Channel);
                    }
                    break;
            }

            return true;
        }

        private bool SetCalibrationPoints()
        {
#pragma warning restore 168
            //------------------------ Calibration Points --------------------------------
            short numberCalPoints;
            // The units are fetched once per call and shared by every calibration point.
            ICombinedSIUnit Hertz = UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.Hertz);
            // Current antennas get a dB isotropic factor unit; E-field and H-field antennas get dB
            // per metre.
            IUnitAntennaFactor dB = _antenna.Property == FieldType.Current
                ? UnitFlyweightFactory.Instance.GetAntennaFactorUnit(AntennaFactorUnitKeys.DezibelIsotropic)
                : UnitFlyweightFactory.Instance.GetAntennaFactorUnit(AntennaFactorUnitKeys.DezibelPerMeter);
            var lnumberCalPoints = Fields[CalPoints];


            if (!short.TryParse(lnumberCalPoints, out numberCalPoints))
            {
                return Failed(CalPoints);
            }
            // Counts outside 2 to 200 are rejected before the length check.
            if (numberCalPoints < NumberCalPointsMin || numberCalPoints > NumberCalPointsMax)
            {
                return false;
            }


            // The total length must fit the announced count exactly, e.g. 3 points require 14 +
            // 3*2 = 20 fields.
            if (Fields.Length != FieldWithoutCalPoints + numberCalPoints * 2)
            {
                return Failed(CalPoints);
            }


            // Point i reads its frequency at 13 + 2i and its value at 14 + 2i, e.g. i = 1 reads
            // fields 15 and 16.
            for (var i = 0; i < numberCalPoints; i++)
            {
                double frequency;
                if (!double.TryParse(Fields[CalFrequency + i * 2], NumberStyles.Float, CommunicationFormatProvider.NumberFormatProvider, out frequency))
                {
                    return Failed(CalPoints);
                }
                float value;
                if (!float.TryParse(Fields[CalValue + i * 2], NumberStyles.Float, CommunicationFormatProvider.NumberFormatProvider, out value))
                {
                    return Failed(CalPoints);
                }
                IAntennaCalibrationPointEntry calPoint;
                try
                {
                    // Frequencies are taken as Hertz and values in the dB unit chosen above.
                    calPoint = new AntennaCalibrationPointEntry(frequency, Hertz, value, dB);
                }
                catch (ArgumentNullException)
                {
                    // This condition is thrown as an exception rather than returned as a
                    // validation failure.
                    throw new ArgumentException("No IAntennaCalibrationPointEntry");
                }
                // A point rejected by the list is reported against CalPoints; points added before
                // it remain on the antenna.
                if (!_antenna.CalibrationPoints.TryAdd(calPoint))
                {
                    return Failed(CalPoints);
                }
            }

            return true;
        }
    }
}
