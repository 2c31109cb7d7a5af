/*
 * Represents a named setup whose settings come from INI text held in memory. Assigning IniContent
 * parses the Common section first and stores the text only if parsing succeeds. Parsing fills the
 * antenna, cable, standard and service table names, the two AUTO flags, the start mode, the unit
 * and the measurement range. Contains uses those values to decide whether another library item is
 * referenced by this setup. Clone and GetSetup build new setups through SetupFactory from INI
 * text.
 */
using System;

using Jalvanor.SRM3006.ObjectModel.Common;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategorySetup.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using Jalvanor.SRM3006.ObjectModel.Utilities;
using Alritra.Logging;

namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategorySetup
{
    [Serializable]
    /// <summary>
    /// Container class for a setup's values and ini file.
    /// Extracts the important values from the ini file and has properties for those values.
    /// </summary>
    public class Setup : ItemLongNameBase, ISetup
    {
        #region const
        /// <summary>
        /// Common ini section.
        /// </summary>
        public const string CommonSection = "Common";
        /// <summary>
        /// Measurement mode ini key.
        /// </summary>
        public const string MeasureModeKey = "MeasMode";
        /// <summary>
        /// Keys read from the Common section by ExtractIniValues.
        /// </summary>
        private const string AntennaLNameKey = "AntLName";
        private const string CableLNameKey = "CabLName";
        private const string StandardLNameKey = "StdLName";
        private const string ServiceLNameKey = "SrvLName";
        private const string ExtAntennaKey = "ExtAnt";
        private const string ExtCableKey = "ExtCab";
        private const string UnitKey = "Unit";
        private const string MeasurementRangeKey = "MR";
        #endregion

        #region private members
        /// <summary>
        /// Holds the enum default until a recognized MeasMode value is read; an unknown value
        /// leaves it unchanged.
        /// </summary>
        private StartModes _startmode;

        private string _antennaName;
        private string _cableName;
        private string _serviceTableName;
        private string _standardName;

        private bool _isJalvanorAntenna;
        private bool _isJalvanorCable;
        private string _unit;
        private double _measurementRange;
        private string _iniContent;
        #endregion

        #region ctor
        /// <summary>
        /// With no INI text, ExtractIniValues returns at once. The name properties and Unit then
        /// stay null, both flags stay false and MeasurementRange stays 0.
        /// </summary>
        public Setup(string longname)
            : this(longname, String.Empty)
        {
        }

        /// <summary>
        /// The base constructor checks and sets the long name before the INI text is parsed, so an
        /// invalid name throws before any parsing happens.
        /// </summary>
        public Setup(string longname, string iniContent)
            : base(longname)
        {
            this.IniContent = iniContent;
        }
        #endregion

        #region base
        /// <summary>
        /// Limit used by the rename checks and by unique-name generation in collections; a
        /// 36-character name is rejected.
        /// </summary>
        public override int MaxCharsForLongName
        {
            get { return 35; }
        }
        #endregion

        #region properties
        public StartModes StartMode
        {
            get
            {
                return _startmode;
            }
            protected set
            {
                _startmode = value;
            }
        }
        public string AntennaName
        {
            get { return _antennaName; }
            private set { _antennaName = value; }
        }

        public string CableName
        {
            get { return _cableName; }
            private set { _cableName = value; }
        }

        public string ServiceTableName
        {
            get { return _serviceTableName; }
            private set { _serviceTableName = value; }
        }

        public string StandardName
        {
            get { return _standardName; }
            private set { _standardName = value; }
        }

        public string Unit
        {
            get { return _unit; }
            private set { _unit = value; }
        }

        public double MeasurementRange
        {
            get { return _measurementRange; }
            private set { _measurementRange = value; }
        }

        public string IniContent
        {
            get { return _iniContent; }
            set
            {
                try
                {
                    // Parsing runs before the text is stored. If it throws, the exception is
                    // logged and rethrown and IniContent keeps its previous value. Properties
                    // assigned before the failure keep their new values.
                    ExtractIniValues(value);
                    _iniContent = value;
                }
                catch (Exception e)
                {
                    Logger.WriteException(e);
                    throw;
                }
            }
        }
        #endregion

        #region private methods
        protected virtual void ExtractIniValues(string iniContent)
        {
            if (String.IsNullOrEmpty(iniContent))
            {
                return;
            }

            IniMemoryReader reader = new IniMemoryReader(iniContent);

            string antName = reader.GetValueFromIni(CommonSection, AntennaLNameKey);
            // A missing or empty key becomes an empty string rather than null.
            this.AntennaName = String.IsNullOrEmpty(antName) ? String.Empty : antName;

            string cableName = reader.GetValueFromIni(CommonSection, CableLNameKey);
            this.CableName = String.IsNullOrEmpty(cableName) ? String.Empty : cableName;

            string standardName = reader.GetValueFromIni(CommonSection, StandardLNameKey);
            this.StandardName = String.IsNullOrEmpty(standardName) ? String.Empty : standardName;

            string serviceName = reader.GetValueFromIni(CommonSection, ServiceLNameKey);
            this.ServiceTableName = String.IsNullOrEmpty(serviceName) ? String.Empty : serviceName;

            string jalvanorAntenna = reader.GetValueFromIni(CommonSection, ExtAntennaKey);
            // True only when the value is AUTO in any letter case; an absent, empty or different
            // value gives false.
            this.IsJalvanorAntenna = GetExternalValueFromString(jalvanorAntenna);

            string jalvanorCable = reader.GetValueFromIni(CommonSection, ExtCableKey);
            this.IsJalvanorCable = GetExternalValueFromString(jalvanorCable);

            string measMode = GetMeasModeValue(reader);
            SetStartMode(measMode);

            // Unlike the name keys, Unit is stored exactly as the reader returns it, with no
            // mapping to an empty string.
            this.Unit = reader.GetValueFromIni(CommonSection, UnitKey);

            string fcent = reader.GetValueFromIni(CommonSection, MeasurementRangeKey);
            double doubleResult;
            // A value the reader does not accept as a double ends parsing with ArgumentException,
            // so any non-empty INI text must carry an MR value that parses.
            if (!reader.GetDoubleValue(fcent, out doubleResult))
                throw new ArgumentException("no valid data from fcent");
            MeasurementRange = doubleResult;
        }

        /// <summary>
        /// Matching ignores letter case, so "level" gives LevelRecorder. A value outside the five
        /// listed leaves StartMode as it was.
        /// </summary>
        private void SetStartMode(string mode)
        {
            if (mode.ToUpper() == "SPECTRUM")
                this.StartMode = StartModes.Spectrum;
            else if (mode.ToUpper() == "SAFETY")
                this.StartMode = StartModes.Safety;
            else if (mode.ToUpper() == "UMTS")
                this.StartMode = StartModes.Umts;
            else if (mode.ToUpper() == "LEVEL")
                this.StartMode = StartModes.LevelRecorder;
            else if (mode.ToUpper() == "SCOPE")
                this.StartMode = StartModes.Scope;
        }

        private bool GetExternalValueFromString(string extString)
        {
            if (String.IsNullOrEmpty(extString))
            {
                return false;
            }

            if (extString.ToUpper() == "AUTO")
            {
                return true;
            }

            return false;
        }

        protected string GetMeasModeValue(IniMemoryReader reader)
        {
            return reader.GetValueFromIni(CommonSection, MeasureModeKey);
        }
        #endregion

        #region ISetup Members

        /// <summary>
        /// Builds a new setup from the same INI text rather than copying fields, marks it valid and
        /// gives it the same parent. SetupFactory decides which type it produces.
        /// </summary>
        public object Clone()
        {
            ISetup setup = SetupFactory.GetSetup(this.IniContent);
            setup.IsDataValid = true;
            setup.Parent = this.Parent;
            return setup;
        }
        #endregion

        #region IEquatable Members
        /// <summary>
        /// Both comparisons are ordinal. Two setups with the same name but different INI text are
        /// not equal.
        /// </summary>
        public bool Equals(ISetup other)
        {
            if (!this.LongName.Equals(other.LongName))
                return false;

            if (!this.IniContent.Equals(other.IniContent))
                return false;

            return true;
        }
        #endregion

        #region ISetup Members

        /// <summary>
        /// Example: with AntLName=Dipole and ExtAnt not AUTO, an antenna named Dipole is contained;
        /// with ExtAnt=AUTO, no antenna is. Languages, setups and measurement routines are never
        /// contained, and types not listed give false.
        /// </summary>
        public bool Contains(IItemLongNameBase item)
        {
            if (item == null)
                return false;
            if (item is CategoryLanguage.Interfaces.ILanguage)
                return false;
            if (item is Interfaces.ISetup)
                return false;
            if (item is CategoryMeasurementRoutine.Interfaces.IMeasurementRoutine)
                return false;
            if (item is CategoryAntenna.Interfaces.IAntenna)
            {
                if (this.IsJalvanorAntenna)
                    return false;
                else
                    return item.LongName.Equals(this.AntennaName);
            }
            if (item is CategoryCable.Interfaces.ICable)
            {
                if (this.IsJalvanorCable)
                    return false;
                else
                    return item.LongName.Equals(this.CableName);
            }
            if (item is CategoryServiceTable.Interfaces.IServiceTable)
                return item.LongName.Equals(this.ServiceTableName);
            if (item is CategoryStandard.Interfaces.IStandard)
                return item.LongName.Equals(this.StandardName);

            return false;
        }

        public bool IsJalvanorAntenna
        {
            get
            {
                return _isJalvanorAntenna;
            }
            private set
            {
                _isJalvanorAntenna = value;
            }
        }

        public bool IsJalvanorCable
        {
            get
            {
                return _isJalvanorCable;
            }
            private set
            {
                _isJalvanorCable = value;
            }
        }
        #endregion

        #region ISetup Members

        /// <summary>
        /// Localized display name for this item kind.
        /// </summary>
        public string GetTypeName()
        {
            return LanguagePicker.Instance.GetValueForID("ID_TypeSetup");
        }

        /// <summary>
        /// Static entry point that leaves the choice of setup type to SetupFactory.
        /// </summary>
        public static ISetup GetSetup(string iniContent)
        {
            ISetup setup = SetupFactory.GetSetup(iniContent);

            return setup;
        }
        #endregion
    }
}
