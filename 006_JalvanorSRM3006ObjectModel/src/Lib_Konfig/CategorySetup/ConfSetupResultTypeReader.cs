/*
 * Reads seven on/off trace flags from one section of INI text at construction and exposes them
 * read-only. Each key is fetched as text with GetValueFromIni and turned into a bool by
 * GetBoolValFromString, so the flags cannot change afterwards.
 */
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategorySetup.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities;

namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategorySetup
{
    internal class ConfSetupResultTypeReader : IConfSetupResultType
    {
        #region C'tor

        /// <summary>
        /// A new IniMemoryReader parses the whole INI text for each instance. Keys are looked up by
        /// their literal names, from TraceAct through TraceStd, within the given section.
        /// </summary>
        internal ConfSetupResultTypeReader(string iniContent, string section)
        {
            var iniReader = new IniMemoryReader(iniContent);

            // val is reused for every key; each raw string is converted right away, so only the
            // bool is kept.
            string val = iniReader.GetValueFromIni(section, "TraceAct");
            _traceAct = iniReader.GetBoolValFromString(val);

            val = iniReader.GetValueFromIni(section, "TraceMax");
            _traceMax = iniReader.GetBoolValFromString(val);

            val = iniReader.GetValueFromIni(section, "TraceMaxAvg");
            _traceMaxAvg = iniReader.GetBoolValFromString(val);

            val = iniReader.GetValueFromIni(section, "TraceAvg");
            _traceAvg = iniReader.GetBoolValFromString(val);

            val = iniReader.GetValueFromIni(section, "TraceMinAvg");
            _traceMinAvg = iniReader.GetBoolValFromString(val);

            val = iniReader.GetValueFromIni(section, "TraceMin");
            _traceMin = iniReader.GetBoolValFromString(val);

            val = iniReader.GetValueFromIni(section, "TraceStd");
            _traceStd = iniReader.GetBoolValFromString(val);
        }

        #endregion

        #region IConfSetupResultType Members

        public bool TraceAct
        {
            get
            {
                return _traceAct;
            }
        }
        
        public bool TraceMax
        {
            get
            {
                return _traceMax;
            }
        }

        public bool TraceMaxAvg
        {
            get
            {
                return _traceMaxAvg;
            }
        }

        public bool TraceAvg
        {
            get
            {
                return _traceAvg;
            }
        }

        public bool TraceMinAvg
        {
            get
            {
                return _traceMinAvg;
            }
        }

        public bool TraceMin
        {
            get
            {
                return _traceMin;
            }
        }

        public bool TraceStd
        {
            get
            {
                return _traceStd;
            }
        }

        #endregion

        /// <summary>
        /// Readonly and set once in the constructor, so reading a section again means building a
        /// new reader.
        /// </summary>
        private readonly bool _traceAct;
        private readonly bool _traceMax;
        private readonly bool _traceMaxAvg;
        private readonly bool _traceAvg;
        private readonly bool _traceMinAvg;
        private readonly bool _traceMin;
        private readonly bool _traceStd;
    }
}
