/*
 * Requests one transmitter table from the device, receives it as INI text inside a single quoted
 * field, and fills the given table from it. The constructor marks the table invalid and builds the
 * query, and the Rx and field overrides shape how the reply is split. validate reads the Info
 * section for the short name and transmitter count, then one numbered section per transmitter.
 * Each transmitter's centre frequency is rescaled to GHz, MHz or kHz, its channel bandwidth is
 * mapped through AvailableCbwValueList, and its polarization is decoded before the entry is added.
 * IsDataValid turns true only after every transmitter has parsed.
 */
using System;

using Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.Common;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryTransmitterTable;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryTransmitterTable.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.Configuration
{
    public class GetTransmitterTableCmd : Command //had to be accessible for tests
    {
        /// <summary>
        /// The reply must split into exactly two fields, the first holding the whole INI text.
        /// </summary>
        private const int FieldSize = 2;
        private const int indexIniPart = 0;

        //Ini Files Parameter Sections and Keys
        private const string InfoSection = "Info";
        /// <summary>
        /// Keys read from the Info section; each transmitter's own keys below are read from a
        /// section named by its zero-based number.
        /// </summary>
        private const string SNameKey = "SName";
        private const string LNameKey = "LName";
        private const string NoTransmitterKey = "NoTransmitter";

        private const string FcentKey = "Fcent";
        private const string CbwKey = "Cbw";
        private const string NameKey = "Name";
        private const string PolarizationKey = "Polarization";
        private const string AntNameKey = "AntShortName";

        private ITransmitterTable _transmitterTable;

        internal GetTransmitterTableCmd(ITransmitterTable aTransmitterTable)
            : base(aTransmitterTable)
        {
            if (aTransmitterTable == null)
            {
                throw new ArgumentException("No Transmitter Table");
            }

            _transmitterTable = aTransmitterTable;
            _transmitterTable.IsDataValid = false;

            // The long name is sent in double quotes, for example TRM_DS_INI? "Band A" followed by
            // the end-of-command marker.
            Tx = "TRM_DS_INI? \"" + aTransmitterTable.LongName + "\"" + EndOfCommand;

        }

        protected override void ReplaceControlCharactersInRx()
        {
            // Trim removes CR and LF only at both ends of the reply, so line breaks inside the INI
            // text are kept.
            string lControlChars = "\r\n";
            Rx = Rx.Trim(lControlChars.ToCharArray());
        }

        protected override char[] GetDefiningStringArray()
        {
            char[] lStrings = { '"' };
            return lStrings;
        }

        protected override void CorrectFields(string[] paras)//Für den fall, dass Text selbst Komma enthält
        {
            // Copies the split parts into Fields by position, starting at 0, overwriting what was
            // there.
            int lSubIndex = 0;
            foreach (var para in paras)
            {
                Fields[lSubIndex++] = para;
            }
        }

        public override bool validate()
        {
            if (!base.validate()) //Standard-Validation
            {
                return false;
            }

            if (Fields.Length != FieldSize) //2
            {
                return false;
            }
            //+++++++Hier erst Validierung des Responses ++++++++++
            try
            {
                string lIni = Fields[indexIniPart];
                IniMemoryReader lIniReader = new IniMemoryReader(lIni);

                // A short name the table refuses ends validation early with the INI field's index.
                if (!_transmitterTable.TrySetShortName(lIniReader.GetValueFromIni(InfoSection, SNameKey)))
                {
                    return Failed(indexIniPart);
                }

                string lLongName = lIniReader.GetValueFromIni(InfoSection, LNameKey);

                //Lese Anzahl der Transmitter count
                int lCountTransmitterConfigurations = int.Parse(lIniReader.GetValueFromIni(InfoSection, NoTransmitterKey));

                // The count comes from int.Parse, which throws on a missing or non-numeric value,
                // and the catch then reports the INI field. With a count of 3, sections 0, 1 and 2
                // are read.
                for (int lTransmitterIndex = 0;
                         lTransmitterIndex < lCountTransmitterConfigurations;
                         lTransmitterIndex++)
                {
                    string lTransmitterSectionString = lTransmitterIndex.ToString(); //transmitterSectionKeys are : '0','1','2'

                    //Fcent  and  fcent Units ++++++++++++++
                    string lStrKey = lIniReader.GetValueFromIni(lTransmitterSectionString, FcentKey);
                    double lFcent;
                    // GetDoubleValue converts the raw string; a value it rejects leads to an
                    // exception that the catch reports against the INI field.
                    if (!lIniReader.GetDoubleValue(lStrKey, out lFcent))
                    {
                        throw new ArgumentException("no valid data for fcent");
                    }

                    //Band  and  Cbw Units ++++++++++++++
                    lStrKey = lIniReader.GetValueFromIni(lTransmitterSectionString, CbwKey);
                    double lCbw;
                    if (!lIniReader.GetDoubleValue(lStrKey, out lCbw))
                    {
                        throw new ArgumentException("no valid data for cbw");
                    }

                    // The table entry gets this list entry's value and unit rather than the raw
                    // bandwidth read from the INI text.
                    AvailableCbwValueEntry lCbwCorrectValueEntry = AvailableCbwValueList.GetNearestEntryFromBottom(lCbw);
                    double lFcentValue;
                    ICombinedSIUnit lFcentCombinedUnit;
                    // The centre frequency is rescaled to a readable unit here; anything above 6
                    // GHz or below zero fails.
                    if (!GetFcentCombinedValueUnit(lFcent, lCbw, out lFcentValue, out lFcentCombinedUnit))
                    {
                        throw new ArgumentException("no valid data for fcent");
                    }

                    string lName = lIniReader.GetValueFromIni(lTransmitterSectionString, NameKey);
                    
                    string lShortName = lIniReader.GetValueFromIni(lTransmitterSectionString, AntNameKey);
                    // A missing AntShortName key gives null, stored as an empty short name.
                    if(lShortName == null)
                    {
                        lShortName = "";
                    }
                    
                    string lPolarizationstring = lIniReader.GetValueFromIni(lTransmitterSectionString, PolarizationKey);
                    // A missing Polarization key is treated as NO_PARA, which parses without
                    // error.
                    if(lPolarizationstring == null)
                    {
                        lPolarizationstring = TransmitterPolarization.NO_PARA.ToString();
                    }
                    TransmitterPolarization lTransmitterPolarization;

                    // Unrecognised polarization text aborts the whole table through the catch.
                    if (!GetPolarization(lPolarizationstring, out lTransmitterPolarization))
                    {
                        throw new ArgumentException("no valid data for polarization");
                    }

                    //+++++++++  create and fillin new transmitter entry and add to transmiter table
                    TransmitterTableEntry lTransmitterTableEntry = new TransmitterTableEntry(
                                                                                lFcentValue,
                                                                                lFcentCombinedUnit,
                                                               lCbwCorrectValueEntry.CbwValue,
                                                               lCbwCorrectValueEntry.CbwUnit,
                                                                              lName,
                                                                              lShortName,
                                                                              lTransmitterPolarization);

                    _transmitterTable.Transmitters.TryAdd(lTransmitterTableEntry);
                }
            }
            catch
            {
                // Every exception thrown above, from parsing or from the explicit checks, lands
                // here and reports the INI field as failing.
                return Failed(indexIniPart);
            }


            _transmitterTable.IsDataValid = true;
            return true;
        }

        private bool GetFcentCombinedValueUnit(double aFcent,
                                               double aCbw, //aBand cbw
                                               out double aFcentValue,
                                               out ICombinedSIUnit aFcentUnit)
        {
            //default values
            aFcentValue = aFcent;
            // Defaults are hertz and the unscaled value, which the caller receives alongside false
            // for frequencies above 6 GHz.
            aFcentUnit = UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.Hertz);


            const double GHZ = 1000000000; // 1E9
            const double MHZ = 1000000; //1E6
            const double KHZ = 1000;  //1E3

            // Exactly 6 GHz still passes and becomes 6 GHz; 6.5e9 Hz is rejected.
            if (aFcent > (6 * GHZ))
            {
                return false;
            }

            // Thresholds are checked from the top: 2.4e9 Hz becomes 2.4 GHz, 9e8 Hz becomes 900
            // MHz, and 5e5 Hz becomes 500 kHz.
            if (aFcent >= GHZ) //1e9 Hz
            {
                aFcentValue = aFcent / GHZ;
                aFcentUnit = UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.GigaHertz);
            }
            else if (aFcent >= MHZ) // 1e6 Hz
            {
                 aFcentValue = aFcent / MHZ;
                 aFcentUnit = UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.MegaHertz);
            }
            else if (aFcent >= 0)
            {
                // Everything from 0 up to just below 1 MHz is given in kHz, so 500 Hz becomes 0.5
                // kHz.
                aFcentValue = aFcent / KHZ;
                 aFcentUnit = UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.KiloHertz);
            }
            else
            {
                return Failed(0);
            }
            return true;
        }

        private bool GetPolarization(string aPolarizationAsString, out TransmitterPolarization aTransmitterPolarization)
        {

            //-----TransmitterPolarization as enum NO_PARA, HORIZONTAL, VERTICAL
            switch (aPolarizationAsString)
            {
                // Both the short and the POLARIZATION_-prefixed spellings are accepted for
                // horizontal and vertical; the match is case-sensitive.
                case "NO_PARA":
                    aTransmitterPolarization = TransmitterPolarization.NO_PARA;
                    break;
                case "HORIZONTAL":
                case "POLARIZATION_HORIZONTAL":
                    aTransmitterPolarization = TransmitterPolarization.HORIZONTAL;
                    break;
                case "VERTICAL":
                case "POLARIZATION_VERTICAL":
                    aTransmitterPolarization = TransmitterPolarization.VERTICAL;
                    break;
                default:
                    // Any other text yields NO_PARA in the out value but returns false, which
                    // validate treats as an error.
                    aTransmitterPolarization = TransmitterPolarization.NO_PARA;
                    return false;
            }

            return true;
        }
    }

}
