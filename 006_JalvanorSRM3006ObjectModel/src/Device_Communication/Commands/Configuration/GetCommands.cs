/*
 * Builds two configuration queries and parses their replies into the library model. GetStandardCmd
 * asks for one standard by long name, then validate walks the reply with a running field index:
 * both names, then an E-field block and an H-field block, each made of a start frequency, a point
 * count and three fields per point. GetCableAutoCmd asks for a cable, creates it and adds it to
 * the library, then fills in its names, calibration date, frequency limits and calibration points.
 * Each command clears its item's IsDataValid first and sets it only after every field has parsed,
 * so any early return leaves the item marked invalid.
 */
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryStandard.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryCable;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryCable.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryStandard;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;
using System.Globalization;
using System;
using Jalvanor.SRM3006.ObjectModel.Utilities;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CableAttenuationFactorUnit.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CableAttenuationFactorUnit;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.LevelUnitConverter.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.Configuration
{
    class GetStandardCmd:Command
    {
        /// <summary>
        /// Nine fields cover both names, the two block headers of start frequency and count, and
        /// one three-field point: 2 + 2 + 3 + 2.
        /// </summary>
        private const int fieldMinSize=9;
        private const int indexShortname = 0;
        private const int indexLongname = 1;

        /// <summary>
        /// A null standard throws instead of sending a query. The long name is sent in quotes, and
        /// validate later checks that field 1 of the reply matches it.
        /// </summary>
        public GetStandardCmd(IStandard standard)
            : base(standard)
        {
            if(standard == null)
            {
                throw new ArgumentException("No Standard");
            }
            standard.IsDataValid = false;
            Tx = "STN_DS? \"" + standard.LongName + "\"" + EndOfCommand;
        }

        public override bool validate()
        {
            if(!base.validate())
            {
                return false;
            }
            if(Fields.Length < fieldMinSize)
            {
                return false;
            }

            IStandard configStandard = Item as IStandard;
            ICombinedSIUnit hertzUnit = Utilities.Units.UnitFlyweightFactory.Instance.GetCombinedSIUnit(Utilities.Units.CombinedSIUnitKeys.Hertz);
	        if (configStandard == null)
	        {
		        return false;
	        }
	        // Cleared again here so that a standard whose parse fails part way stays marked
	        // invalid, even if it was valid before this reply.
	        configStandard.IsDataValid = false;

	        //ShortName is fix
	        if (!configStandard.TrySetShortName(Fields[indexShortname]))
	        {
		        return Failed(indexShortname);
	        }

            //Compare Longname
	        if (configStandard.LongName != Fields[indexLongname])
	        {
		        // Reached when the echoed long name differs from the one sent in the query, so a
		        // reply for a different standard is rejected.
		        return Failed(indexLongname);
	        }	

	        // Running field cursor: every parse reads Fields[index++], and ExtractFieldPointEntry
	        // advances it by three per point. Example with two E points: E start is field 2, E
	        // count is field 3, the points are fields 4 to 9, H start is field 10 and H count is
	        // field 11.
	        int index =2;

		    //EField
            double startFrequencyE;
            if (!double.TryParse(Fields[index++], CommunicationFormatProvider.NumberStyle, CommunicationFormatProvider.NumberFormatProvider, out startFrequencyE))
		    {
			    return Failed(index);
		    }
		    //Set startEField
		    if (!configStandard.EField.TryChangeStartFrequency(startFrequencyE, hertzUnit))
		    {
			    return Failed(index);
		    }

	        int maximumPointsE;
            if (!Int32.TryParse(Fields[index++], CommunicationFormatProvider.NumberStyle, CommunicationFormatProvider.NumberFormatProvider, out maximumPointsE))
		    {
			    return Failed(index);
		    }

		    ILevelUnit voltPerMeterUnit = Utilities.Units.UnitFlyweightFactory.Instance.GetLevelUnit(Utilities.Units.LevelUnitKeys.VoltPerMeter);
		    // A count of zero or less skips the loop and adds no E points. Each parsed entry is
		    // appended in reply order and converted to volt per meter.
		    for(int i=0; i<maximumPointsE; i++)
		    {
			    IFieldPointEntry fieldPointEntry = ExtractFieldPointEntry(ref index, voltPerMeterUnit);
			    if(fieldPointEntry == null)
			    {
				    return Failed(index);
			    }
			    configStandard.EField.Add(fieldPointEntry);
		    }

		    //HField
            double startFrequencyH;
            if (!double.TryParse(Fields[index++], CommunicationFormatProvider.NumberStyle, CommunicationFormatProvider.NumberFormatProvider, out startFrequencyH))
		    {
			    return Failed(index);
		    }
		    //Set startHField
		    if (!configStandard.HField.TryChangeStartFrequency(startFrequencyH, hertzUnit))
		    {
			    return Failed(index);
		    }

		    int maximumPointsH;
            if (!Int32.TryParse(Fields[index++], CommunicationFormatProvider.NumberStyle, CommunicationFormatProvider.NumberFormatProvider, out maximumPointsH))
		    {
			    return Failed(index);
		    }
		    // The H block repeats the E layout, but its points are converted to ampere per meter
		    // instead.
		    ILevelUnit ampereperMeterUnit = Utilities.Units.UnitFlyweightFactory.Instance.GetLevelUnit(Utilities.Units.LevelUnitKeys.AmperePerMeter);
            for (int i = 0; i < maximumPointsH; i++)
		    {
			    IFieldPointEntry fieldPointEntry = ExtractFieldPointEntry(ref index, ampereperMeterUnit);
			    if(fieldPointEntry == null)
			    {
				    return Failed(index);
			    }
			    configStandard.HField.Add(fieldPointEntry);
		    }
		    // Only reached when both blocks have parsed completely.
		    configStandard.IsDataValid = true;
		    return true;
	    }

        /// <summary>
        /// Reads three consecutive fields starting at index: frequency, response value and unit
        /// factor. Index moves past each field it reads, and the method returns null on the first
        /// field that fails to parse. The response value is scaled by the unit factor into volts
        /// per meter and then converted to toUnit; the frequency is converted from Hz to MHz before
        /// the entry is built.
        /// </summary>
        private IFieldPointEntry ExtractFieldPointEntry(ref int index, Utilities.Units.LevelUnitConverter.Interfaces.ILevelUnit toUnit)
        {
            ICombinedSIUnit hertzUnit = Utilities.Units.UnitFlyweightFactory.Instance.GetCombinedSIUnit(Utilities.Units.CombinedSIUnitKeys.Hertz);
            ICombinedSIUnit megaHertzUnit = Utilities.Units.UnitFlyweightFactory.Instance.GetCombinedSIUnit(Utilities.Units.CombinedSIUnitKeys.MegaHertz);
            Utilities.Units.LevelUnitConverter.Interfaces.ILevelUnit voltPerMeterUnit = Utilities.Units.UnitFlyweightFactory.Instance.GetLevelUnit(Utilities.Units.LevelUnitKeys.VoltPerMeter); //Rx always in Volt per Meter
            string[] responseFields = Fields;            
            //Extract CalFrequency
            double frequency;
            if(!double.TryParse(responseFields[index++], CommunicationFormatProvider.NumberStyle, CommunicationFormatProvider.NumberFormatProvider, out frequency))
            {
                return null;
            }
            //Extract ResponseValue
            double responseValue;
            if (!double.TryParse(responseFields[index++], CommunicationFormatProvider.NumberStyle, CommunicationFormatProvider.NumberFormatProvider, out responseValue))
		    {
                return null;
            }
            //Extract UnfFac
            float unitFactor;
            if (!float.TryParse(responseFields[index++], CommunicationFormatProvider.NumberStyle, CommunicationFormatProvider.NumberFormatProvider, out unitFactor))
		    {
                return null;
            }
             
            // Divides by 10^-6 raised to the unit factor. A factor of 0 keeps the value, a factor
            // of 1 turns 2.5 into 2.5e6, and a factor of 0.5 turns 2.5 into 2500.
            double valueAsVoltsPerMeter = responseValue / Math.Pow(1.0e-6, unitFactor);
            double value = SrmUnitConverter.Convert(valueAsVoltsPerMeter, voltPerMeterUnit, toUnit);

            //convert Frequency to MegaHertz
            double frequency2 = SrmUnitConverter.Convert(frequency, hertzUnit, megaHertzUnit);
            
            // A frequency of 150000 Hz becomes 0.15 MHz. The same converted frequency is passed
            // for both frequency arguments, and the unit factor is stored alongside the
            // MultiplyFrequencyPowerSteepness formula.
            IFieldPointEntry fieldPointEntry;
            {
                FieldFrequencyFormula frequencyFormula = FieldFrequencyFormula.MultiplyFrequencyPowerSteepness;
                fieldPointEntry = new FieldPointEntry(frequency2, megaHertzUnit,
                                                      frequency2, megaHertzUnit,
                                                      value, toUnit,
                                                      frequencyFormula, unitFactor);
            }

            return fieldPointEntry;
        }
    }

    /// <summary>
    /// Reply layout: text fields 0 to 5, the calibration date at 6, the frequency limits at 7 and
    /// 8, the point count at 9, and then frequency/value pairs starting at 10.
    /// </summary>
    class GetCableAutoCmd : Command
    {
        /// <summary>
        /// 15 equals 11 + 2 * 2, which is the exact length for the minimum of two calibration
        /// points.
        /// </summary>
        private const int FieldMinSize = 15;
        private const int FieldWithoutCalPoints = 11;
        private const int NumberCalPointsMin = 2;
        private const int NumberCalPointsMax = 200;
        private const int FMinMaxMaxStringSize = 15;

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

        ICable _cable;

        /// <summary>
        /// A null library throws. The query names no cable, so the cable to fill is created from
        /// the reply itself.
        /// </summary>
        public GetCableAutoCmd(ILibraryBase configuration)
            : base(configuration)
        {
            if(configuration == null)
            {
                throw new ArgumentException();
            }

            Tx = "CBL_DS_AUTO?" + EndOfCommand;
        }

        public override bool validate()
        {
            bool result = base.validate();
            if(!result)
            {
                return true;
            }
            if(this.Fields.Length < FieldMinSize)
            {
                return false;
            }

            ILibraryBase configuration = Item as ILibraryBase;
            if(configuration==null)
            {
                return false;
            }
            // The cable is built from the long name and added to the library before any other
            // field is checked. A later failure therefore leaves it in Cables with IsDataValid
            // false. A throwing constructor or Add yields false.
            try
            {
                this._cable = new JalvanorCable(Fields[LongName]);
                _cable.IsDataValid = false;
                configuration.Cables.Add(_cable);
            }
            catch(Exception)
            {
                return false;
            }

            if(!_cable.TrySetShortName(Fields[ShortName]))
            {
                return Failed(ShortName);
            }
            if(!_cable.TrySetManufacturer(Fields[Manufacturer]))
            {
                return Failed(Manufacturer);
            }
            if(!_cable.TrySetDeviceName(Fields[DeviceName]))
            {
                return Failed(DeviceName);
            }
            if(!_cable.TrySetTypeNumber(Fields[TypeNumber]))
            {
                return Failed(TypeNumber);
            }
            if(!_cable.TrySetSerialNumber(Fields[SerialNumber]))
            {
                return Failed(SerialNumber);
            }
            // Date, frequency limits and calibration points are set in this order, and validate
            // stops at the first helper that does not report success.
            if(!SetCalibrationDate())
            {
                return false;
            }
            if(!SetFrequencyMinMax())
            {
                return false;
            }
            if(!SetCalibrationPoints())
            {
                return false;
            }

            _cable.IsDataValid = true;
            return true;
        }

        /// <summary>
        /// Parses field 6 with the communication date format, then lets the cable accept or refuse
        /// the date. Both kinds of failure point at the same field.
        /// </summary>
        private bool SetCalibrationDate()
        {
            DateTime testDate;
            if(!DateTime.TryParse(Fields[Date], CommunicationFormatProvider.DateFormatProvider, DateTimeStyles.None, out testDate))
            {
                return Failed(Date);
            }
            if(!_cable.TrySetCalibrationDate(testDate))
            {
                return Failed(Date);
            }
            return true;
        }

        /// <summary>
        /// The limits are stored as the received strings. A string longer than 15 characters is
        /// refused before the cable sees it, and so is one the cable rejects.
        /// </summary>
        private bool SetFrequencyMinMax()
        {
            if(Fields[FrequencyMin].Length > FMinMaxMaxStringSize)
            {
                return Failed(FrequencyMin);
            }
            if(!_cable.TrySetFrequencyMinimum(Fields[FrequencyMin]))
            {
                return Failed(FrequencyMin);
            }

            if(Fields[FrequencyMax].Length > FMinMaxMaxStringSize)
            {
                return Failed(FrequencyMax);
            }
            if(!_cable.TrySetFrequencyMaximum(Fields[FrequencyMax]))
            {
                return Failed(FrequencyMax);
            }

            return true;
        }

        private bool SetCalibrationPoints()
        {
            short numberOfCalPoints;

            // Parsed with default short parsing, unlike the pair values, which use the
            // communication number format.
            if(!short.TryParse(Fields[CalPoints], out numberOfCalPoints))
            {
                return Failed(CalPoints);
            }

            // Counts outside 2 to 200 are refused.
            if(numberOfCalPoints < NumberCalPointsMin || numberOfCalPoints > NumberCalPointsMax)
            {
                return Failed(CalPoints);
            }

            // The length must match exactly: n = 2 needs 15 fields and n = 200 needs 411. Any
            // extra or missing field fails the check.
            if(Fields.Length != FieldWithoutCalPoints + 2*numberOfCalPoints)
            {
                return Failed(CalPoints);
            }

            ICombinedSIUnit hertzUnit = Utilities.Units.UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.Hertz);
            IUnitCableAttenuationFactor resUnit = Utilities.Units.UnitFlyweightFactory.Instance.GetCableAttenuationUnit(Utilities.Units.CableFactorUnitKeys.Dezibel);
            ICableCalibrationPointEntry calibrationPoint;
            for(int i=0; i<numberOfCalPoints; i++)
            {
                double frequency;
                float calValue;
                // Pair i sits at fields 10 + 2i and 11 + 2i; for i = 1 these are fields 12 and 13.
                int itemCount = i*2;

                if(!double.TryParse(Fields[CalFrequency+itemCount], NumberStyles.Float, CommunicationFormatProvider.NumberFormatProvider, out frequency))
                {
                    return Failed(CalFrequency+itemCount);
                }
                if(!float.TryParse(Fields[CalValue+itemCount], NumberStyles.Float, CommunicationFormatProvider.NumberFormatProvider, out calValue))
                {
                    return Failed(CalValue+itemCount);
                }

                //ignore calibration point with zero frequency since we don't need it
                //and it has been added so TryAdd returns false
                if(frequency != 0.0)
                {
                    // Zero-frequency pairs still count toward the length check but add no point. A
                    // throwing CableCalibrationPointEntry constructor surfaces from validate as an
                    // ArgumentException rather than as a false result.
                    try
                    {
                        calibrationPoint = new CableCalibrationPointEntry(frequency, hertzUnit, calValue, resUnit);          
                    }
                    catch
                    {
                        throw new ArgumentException("No ICableCalibrationPointEntry");
                    }

                    // If the collection refuses a point, the whole list fails and the count field
                    // is reported.
                    if(!_cable.CalibrationPoints.TryAdd(calibrationPoint))
                    {
                        return Failed(CalPoints);
                    }
                }
            }
            return true;
        }
    }
}
