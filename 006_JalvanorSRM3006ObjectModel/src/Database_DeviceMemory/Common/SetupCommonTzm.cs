/*
 * Holds the common setup of a measurement. The measurement range, unit, world unit with its
 * offset, and axis are plain fields, while the standard, service table, cable and antenna names
 * live in an owned SetupPartsInfo. Each name setter comes as a pair: the TrySet method forwards to
 * the parts info and copies its error into LastError on rejection, and the Set method calls its
 * TrySet twin and turns a false result into an ArgumentException. Clone and Equals cover both the
 * plain fields and the parts info.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Common;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer.Intefaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common
{
    public class SetupCommonTzm : ItemTryParseBase, ISetupCommonInternal
    {
        #region private member
        private float _measurementRange;
        private SRMUnit _selectedUnit;
        private WorldUnit _selectedWorldUnit;
        private float _worldUnitOffset;
        private Axis _axis;
        /// <summary>
        /// Created in the constructor and replaced only by Clone. The four name getters read
        /// straight from it, and checking the names is left to it.
        /// </summary>
        private ISetupPartsInfo _setupInfo;
        #endregion

        #region ctor
        public SetupCommonTzm()
        {
            _setupInfo = new SetupPartsInfo();
        }
        #endregion

        #region ISetupCommonTzm Members

        public float MeasurementRange
        {
            get
            {
                return _measurementRange;

            }
            set
            {
                _measurementRange = value;
            }
        }

        public SRMUnit SelectedUnit
        {
            get
            {
                return _selectedUnit;
            }
            set
            {
                _selectedUnit = value;
            }
        }

        public WorldUnit SelectedWorldUnit
        {
            get
            {
                return _selectedWorldUnit;
            }
            set
            {
                _selectedWorldUnit = value;
            }
        }

        public float WorldUnitOffset
        {
            get
            {
                return _worldUnitOffset;
            }
            set
            {
                _worldUnitOffset = value;
            }
        }

        public Axis Axis
        {
            get
            {
                return _axis;
            }
            set
            {
                _axis = value;
            }
        }

        public string StandardName
        {
            get
            {
                return _setupInfo.StandardName;
            }
        }

        public string ServiceTableName
        {
            get
            {
                return _setupInfo.ServiceTableName;
            }
        }

        public string CableName
        {
            get
            {
                return _setupInfo.CableName;
            }
        }

        public string AntennaName
        {
            get
            {
                return _setupInfo.AntennaName;
            }
        }

        #endregion

        #region Member setter of ISetupCommonTzm

        /// <summary>
        /// Throws with the message that TrySetAntennaName stored, so the exception text comes from
        /// the parts info's own check.
        /// </summary>
        public void SetAntennaName(string name)
        {
            if (!TrySetAntennaName(name))
            {
                throw new ArgumentException(LastError);
            }
        }

        public bool TrySetAntennaName(string name)
        {
            if (!_setupInfo.TrySetAntennaName(name))
            {
                // The error text is read from the parts info right after its failed call, so
                // LastError describes this rejection.
                LastError = _setupInfo.GetLastError();
                return false;
            }
            return true;
        }

        public void SetCableName(string name)
        {
            if (!TrySetCableName(name))
            {
                throw new ArgumentException(LastError);
            }
        }

        public bool TrySetCableName(string name)
        {
            if (!_setupInfo.TrySetCableName(name))
            {
                LastError = _setupInfo.GetLastError();
                return false;
            }
            return true;
        }

        public void SetStandardName(string name)
        {
            if (!TrySetStandardName(name))
            {
                throw new ArgumentException(LastError);
            }
        }

        public bool TrySetStandardName(string name)
        {
            if (!_setupInfo.TrySetStandardName(name))
            {
                LastError = _setupInfo.GetLastError();
                return false;
            }
            return true;
        }

        public void SetServiceName(string name)
        {
            if (!TrySetServiceName(name))
            {
                throw new ArgumentException(LastError);
            }
        }

        public bool TrySetServiceName(string name)
        {
            if (!_setupInfo.TrySetServiceName(name))
            {
                LastError = _setupInfo.GetLastError();
                return false;
            }
            return true;
        }

        #endregion

        #region IClonealbe Members

        public object Clone()
        {
            // Plain settings are copied through the property setters. The parts info is given the
            // result of its own Clone() instead of the same reference, so the two setups do not
            // hold one parts object.
            SetupCommonTzm clone = new SetupCommonTzm();
            clone.MeasurementRange = MeasurementRange;
            clone.SelectedUnit = SelectedUnit;
            clone.SelectedWorldUnit = SelectedWorldUnit;
            clone.WorldUnitOffset = WorldUnitOffset;
            clone.Axis = Axis;
            clone._setupInfo = _setupInfo.Clone() as ISetupPartsInfo; 
            return clone;
        }

        #endregion

        #region IEquatable<ISetupCommonTzm> Members

        /// <summary>
        /// Floats are compared with exact equality, so 1.0f and 1.0000001f count as different. An
        /// ISetupCommonTzm that does not also implement ISetupCommonInternal is never equal,
        /// because its parts info cannot be reached for the name comparison.
        /// </summary>
        public bool Equals(ISetupCommonTzm other)
        {
            if (null == other) return false;
            if (other.Axis != Axis) return false;
            if (other.MeasurementRange != MeasurementRange) return false;
            if (other.SelectedUnit != SelectedUnit) return false;
            if (other.SelectedWorldUnit != SelectedWorldUnit) return false;
            if (other.WorldUnitOffset != WorldUnitOffset) return false;
            ISetupCommonInternal otherInternal = other as ISetupCommonInternal;
            if(null == otherInternal) return false;
            // Calls Equals on the other object's parts info with this one as the argument, so the
            // parts info type decides how names compare.
            if (!otherInternal.PartsInfo.Equals(_setupInfo)) return false;

            return true;
        }

        #endregion

        #region ISetupCommonInternal Members

        /// <summary>
        /// Returns the live field and not a copy, so changes made through it act on this setup
        /// directly.
        /// </summary>
        public ISetupPartsInfo PartsInfo
        {
            get
            {
                return _setupInfo;
            }
        }

        #endregion
    }
}
