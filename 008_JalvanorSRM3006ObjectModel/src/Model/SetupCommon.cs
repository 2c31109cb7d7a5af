/*
 * Carries the settings shared by all measurement setups: antenna and cable details, axis
 * direction, range, units, service table and standard names, world-unit offset and Y-axis
 * reference data. It can be built from explicit values, copied from another ISetupCommon, or
 * derived from a stored sub-measurement record. In the last case, device enums are mapped through
 * SubMeasurementTypeConvert and the Y data is read through the interface that matches the record's
 * measurement type. Once built, the values are exposed through read-only properties, and derived
 * setups such as SetupUmts reuse the copy and record constructors through base calls.
 */
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer.Intefaces;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
using System;
using SRMUnit = Jalvanor.SRM3006.ObjectModel.Model.Interfaces.SRMUnit;
using WorldUnit = Jalvanor.SRM3006.ObjectModel.Model.Interfaces.WorldUnit;

namespace Jalvanor.SRM3006.ObjectModel.Model
{
    [Serializable]
    public class SetupCommon : ISetupCommon
    {
        /// <summary>
        /// Protected rather than private, so derived setup classes can reach the antenna details
        /// directly.
        /// </summary>
        protected IDevicePartInfo _antennaInfo;
        private AxisDirection _axisDirection;
        private IDevicePartInfo _cableInfo;
        private float _measurementRange;
        private SRMUnit _measurementUnit;
        /// <summary>
        /// Backs ServiceTableName and receives the service table name in every constructor.
        /// </summary>
        private string _serviceName;
        private string _standardName;
        private WorldUnit _worldUnit;
        private float _worldUnitOffset;
        private IYData _yData;

        /// <summary>
        /// Stores each argument as given; null part infos or a null YData are accepted and later
        /// returned as null.
        /// </summary>
        public SetupCommon(IDevicePartInfo aAntennaInfo, AxisDirection aAxisDirection, IDevicePartInfo aCableInfo,
            float aMeasurementRange, SRMUnit aMeasurementUnit, string aServiceTableName, string aStandardName,
            WorldUnit aWorldUnit, float aWorldUnitOffset, IYData aYData)
        {
            _antennaInfo = aAntennaInfo;
            _axisDirection = aAxisDirection;
            _cableInfo = aCableInfo;
            _measurementRange = aMeasurementRange;
            _measurementUnit = aMeasurementUnit;
            _serviceName = aServiceTableName;
            _standardName = aStandardName;
            _worldUnit = aWorldUnit;
            _worldUnitOffset = aWorldUnitOffset;
            _yData = aYData;
        }

        /// <summary>
        /// Copies each property of the source. Antenna, cable and YData keep the same object
        /// references as the source, so the two setups share those objects. A null source throws
        /// NullReferenceException at the first read.
        /// </summary>
        public SetupCommon(ISetupCommon aSetupCommon)
        {
            _antennaInfo = aSetupCommon.AntennaInfo;
            _axisDirection = aSetupCommon.AxisDirection;
            _cableInfo = aSetupCommon.CableInfo;
            _measurementRange = aSetupCommon.MeasurementRange;
            _measurementUnit = aSetupCommon.MeasurementUnit;
            _serviceName = aSetupCommon.ServiceTableName;
            _standardName = aSetupCommon.StandardName;
            _worldUnit = aSetupCommon.WorldUnit;
            _worldUnitOffset = aSetupCommon.WorldUnitOffset;
            _yData = aSetupCommon.YData;
        }

        public SetupCommon(ISubMeasurementTzm aSubMeasurementTzm)
        {
            // The record is cast to ISubMeasurementInternal to reach its stored common setup; an
            // object that does not implement that interface throws InvalidCastException.
            ISubMeasurementInternal subMeasurement = (ISubMeasurementInternal)aSubMeasurementTzm;
            // Antenna and cable infos combine the name from the stored common setup with the
            // serial number and calibration date taken directly from the record.
            _antennaInfo = new DevicePartInfo(subMeasurement.SetupCommon.AntennaName,
                                              aSubMeasurementTzm.AntennaSerialNumber,
                                              aSubMeasurementTzm.AntennaCalibrationDate);
            // Device-memory codes for axis, unit and world unit are translated into model enums by
            // SubMeasurementTypeConvert rather than stored raw.
            _axisDirection =
                SubMeasurementTypeConvert.GetAxisDirection(subMeasurement.SetupCommon.Axis);
            _cableInfo = new DevicePartInfo(subMeasurement.SetupCommon.CableName, aSubMeasurementTzm.CableSerialNumber,
                                            aSubMeasurementTzm.CableCalibrationDate);
            _measurementRange = subMeasurement.SetupCommon.MeasurementRange;
            _measurementUnit =
                SubMeasurementTypeConvert.GetSRMUnit(subMeasurement.SetupCommon.SelectedUnit);
            _serviceName = subMeasurement.SetupCommon.ServiceTableName;
            _standardName = subMeasurement.SetupCommon.StandardName;
            _worldUnit =
                SubMeasurementTypeConvert.GetWorldUnit(subMeasurement.SetupCommon.SelectedWorldUnit);
            _worldUnitOffset = subMeasurement.SetupCommon.WorldUnitOffset;
            // Each case casts the record to its type-specific interface only to read Yref and
            // Yrange. A measurement type with no case here leaves _yData null.
            switch (MeasurementTypeConvert.GetMeasurementType(aSubMeasurementTzm.OwnMeasurementType))
            {
                case MeasurementType.Spectrum:
                    IYDataTzm yDataSpectrum = (
                        (Database_DeviceMemory.Spectrum.Interfaces.ISubMeasurementSpectrumTzm)
                        aSubMeasurementTzm);
                    // For example, a Spectrum record with Yref -20 and Yrange 80 yields a YData
                    // built from -20 and 80.
                    _yData = new YData(yDataSpectrum.Yref, yDataSpectrum.Yrange);
                    break;
                case MeasurementType.Scope:
                    IYDataTzm yDataScope = ((Database_DeviceMemory.Scope.Interfaces.ISubMeasurementScopeTzm)
                                            aSubMeasurementTzm);
                    _yData = new YData(yDataScope.Yref, yDataScope.Yrange);
                    break;
                case MeasurementType.LevelRecorder:
                    IYDataTzm yDataLevReq =
                        ((Database_DeviceMemory.LevelRecorder.Interfaces.ISubMeasurementLevelRecorderTzm)
                         aSubMeasurementTzm);
                    _yData = new YData(yDataLevReq.Yref, yDataLevReq.Yrange);
                    break;
                case MeasurementType.Safety:
                    IYDataTzm yDataSafety =
                        ((Database_DeviceMemory.Safety.Interfaces.ISubMeasurementSafetyTzm)
                         aSubMeasurementTzm);
                    _yData = new YData(yDataSafety.Yref, yDataSafety.Yrange);
                    break;
                case MeasurementType.SafetyCon:
                    IYDataTzm yDataSafetyCon =
                        ((Database_DeviceMemory.Safety.Interfaces.ISubMeasurementSafety_ConTzm)
                         aSubMeasurementTzm);
                    _yData = new YData(yDataSafetyCon.Yref, yDataSafetyCon.Yrange);
                    break;
                case MeasurementType.Umts:
                    IYDataTzm yDataUmts =
                        ((Database_DeviceMemory.Umts.Interfaces.ISubMeasurementUmtsTzm)
                         aSubMeasurementTzm);
                    _yData = new YData(yDataUmts.Yref, yDataUmts.Yrange);
                    break;
            }
        }

        #region ISetupCommon Members

        public IDevicePartInfo AntennaInfo
        {
            get { return _antennaInfo; }
        }

        public AxisDirection AxisDirection
        {
            get { return _axisDirection; }
        }

        public IDevicePartInfo CableInfo
        {
            get { return _cableInfo; }
        }

        public float MeasurementRange
        {
            get { return _measurementRange; }
        }

        public SRMUnit MeasurementUnit
        {
            get { return _measurementUnit; }
        }

        public string ServiceTableName
        {
            get { return _serviceName; }
        }

        public string StandardName
        {
            get { return _standardName; }
        }

        public WorldUnit WorldUnit
        {
            get { return _worldUnit; }
        }

        public float WorldUnitOffset
        {
            get { return _worldUnitOffset; }
        }

        /// <summary>
        /// Null when built from a record whose measurement type is not one of the six handled
        /// cases, or when null was passed in.
        /// </summary>
        public IYData YData
        {
            get { return _yData; }
        }

        #endregion
    }
}
