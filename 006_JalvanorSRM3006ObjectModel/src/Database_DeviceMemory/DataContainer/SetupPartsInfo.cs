using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer.Intefaces;
using Jalvanor.SRM3006.ObjectModel.Common;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer
{
    /// <summary>
    /// Container class to store setup details of a setup.
    /// </summary>
    public class SetupPartsInfo : ItemTryParseBase, ISetupPartsInfo
    {
        /// <summary>
        /// Maximum name length.
        /// </summary>
        const int MaxNameLength = 35;

        /// <summary>
        /// Name of setup.
        /// </summary>
        string _standardName;
        
        /// <summary>
        /// Name of Service, if available.
        /// </summary>
        string _serviceTableName;
        
        /// <summary>
        /// Name of Cable, if available.
        /// </summary>
        string _cableName;
        
        /// <summary>
        /// Name of Antenna, if available.
        /// </summary>
        string _antennaName;
    
        /// <summary>
        /// Default constructor.
        /// </summary>
        public SetupPartsInfo()
        {
            _standardName = string.Empty;
            _serviceTableName = string.Empty;
            _cableName = string.Empty;
            _antennaName = string.Empty;
        }
        
        /// <summary>
        /// Name of Antenna, if available.
        /// </summary>
        public string AntennaName { get { return _antennaName; } }
        
        /// <summary>
        /// Name of Cable, if available.
        /// </summary>
        public string CableName { get { return _cableName; } }
        
        /// <summary>
        /// Name of Service, if available.
        /// </summary>
        public string ServiceTableName { get { return _serviceTableName; } }
        
        /// <summary>
        /// Name of setup.
        /// </summary>
        public string StandardName { get { return _standardName; } }
        
        /// <summary>
        /// Trys to set antenna.
        /// </summary>
        public bool TrySetAntennaName(string name)
        {
            if (!CheckName(name))
                return false;

            _antennaName = name;
            return true;
        }
        
        /// <summary>
        /// Trys to set cable.
        /// </summary>
        public bool TrySetCableName(string name)
        {
            if (!CheckName(name))
                return false;

            _cableName = name;
            return true;
        }
        
        /// <summary>
        /// Trys to set standard name.
        /// </summary>
        public bool TrySetStandardName(string name)
        {
            if (!CheckName(name))
                return false;

            _standardName = name;
            return true;
        }
        
        /// <summary>
        /// Trys to set service table name.
        /// </summary>
        public bool TrySetServiceName(string name)
        {
            if (!CheckName(name))
                return false;

            _serviceTableName = name;
            return true;
        }
        
        /// <summary>
        /// Checks name validity.
        /// </summary>
        private bool CheckName(string name)
        {
            if (name == null)
            {
                LastError = LanguagePicker.Instance.GetValueForID("ID_NullItem");
                return false;
            }

            // Length is counted in UTF-16 chars: 35 are accepted and 36 are refused. An empty name
            // passes.
            if (name.Length > MaxNameLength)
            {
                LastError = string.Format(LanguagePicker.Instance.GetValueForID("ID_StringExceedsMaximumNumber"), MaxNameLength);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Creates a copy of <see cref="SetupPartsInfo"/> instance.
        /// </summary>
        public object Clone()
        {
            // The setters' return values are ignored; the source names already passed CheckName,
            // so each copy succeeds.
            ISetupPartsInfo clone = new SetupPartsInfo();

            clone.TrySetAntennaName(AntennaName);
            clone.TrySetCableName(CableName);
            clone.TrySetServiceName(ServiceTableName);
            clone.TrySetStandardName(StandardName);

            return clone;
        }

        /// <summary>
        /// Equalty depending on field values: Antenna, Cable, Service and Standard
        /// </summary>
        public bool Equals(ISetupPartsInfo other)
        {
            // Names are compared with ordinal, case-sensitive string equality.
            if (other == null)
                return false;

            if (other.AntennaName != AntennaName)
                return false;

            if (other.CableName != CableName)
                return false;

            if (other.ServiceTableName != ServiceTableName)
                return false;

            if (other.StandardName != StandardName)
                return false;

            return true;
        }
    }
}
