/*
 * Holds the general part of one measurement record by combining five nested parts (measurement
 * info, GPS data, device, cable and antenna part info) with a dataset number and an overdrive flag
 * kept directly on the class. Most properties read through to a nested part, and values change
 * only through SetX/TrySetX pairs. Each TryX hands the values to the part's own try-setter and, on
 * failure, copies that part's error text into LastError; each SetX calls its TryX and throws
 * ArgumentException with that text. The device serial number is held both in the device part and
 * in the measurement info, and the device setters write it to both. Clone and Equals cover all
 * five parts.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Common;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer.Intefaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory
{
    /// <summary>
    /// Implementiert die Allgemeinen Anteile eines Messung.
    /// </summary> 
    public class MeasurementGeneral : ItemTryParseBase,
        IMeasurementGeneralInternal
    {
        /// <summary>
        /// Konstruktor zur Instanziierung eines Objekts dieser Klasse.
        /// Mit gesetzt werden auch Anfangswerte im den Objekt geschachtelten Objekten.
        /// </summary> 
        /// <param name="info">Der zu verwendende Index bestehend aus Cell-, Location- und Point-Index.</param> 
        /// <param name="deviceSerial">Die Seriennummer des Geräts.</param>
        /// <param name="type">Messungstype.</param>
        public MeasurementGeneral(IndexInfoTzm info, string deviceSerial, MeasurementTypeTzm type)
        {
            // Starts the measurement info with the fixed values passed here: 1, manual storing
            // mode, a storing date of 1 January 2000 and an empty comment. These stay until
            // SetStoringData or SetComment replaces them.
            _measurementInfo = new MeasurementInfoTzm(info, 1, deviceSerial, type, StoringMode.Man, new DateTime(2000, 1, 1), string.Empty);
            _gpsData = new GpsData();
            _antennaPartInfo = new DevicePartInfo();
            _cablePartInfo = new DevicePartInfo();
            _devicePartInfo = new ExtendedDevicePartInfo();

            // Must run after _devicePartInfo exists, because it reuses the new part's calibration
            // date and firmware version and only changes the serial. Going through SetDeviceData
            // also copies the serial into the measurement info, and a serial the device part
            // rejects makes the constructor throw ArgumentException.
            SetDeviceData(_devicePartInfo.CalibrationDate, deviceSerial, _devicePartInfo.FirmwareVersion);
        }

        #region IMeasurementGeneral Members

        /// <summary>
        /// The overdrive flag and _dataSetId are the only values stored on this class itself;
        /// everything else lives in the nested parts below.
        /// </summary>
        private bool _dataSetOverdriven;
        private IGpsData _gpsData;
        private IExtendedDevicePartInfo _devicePartInfo;
        private IDevicePartInfoTzm _cablePartInfo;
        private IDevicePartInfoTzm _antennaPartInfo;
        private IMeasurementInfoInternal _measurementInfo;

        // gemäß Austauschformat
        //     1) Der Messindex x.y.z (8-Bit-Zahl Zellenindex, 4-Bit-Nummer des Messorts, 8-Bit-Nummer des Messpunkts).
        public IndexInfoTzm Info
        {
            // Read-only here; the index changes only through ChangeIndex/TryChangeIndex, which
            // leave validation to the measurement info.
            get
            {
                return _measurementInfo.Info;
            }
        }
        //     2) Der Messartentyp (in Klartext) der einfachen bzw. der ersten Bewertungsart.
        public MeasurementTypeTzm Type
        {
            get
            {
                return _measurementInfo.Type;
            }
            set
            {
                _measurementInfo.Type = value;
            }
        }
        //     3) Die Art der Datenaufnahme (Man/Auto).
        public StoringMode StoringMode
        {
            // No setter, because mode and date are set together through SetStoringData, which lets
            // the measurement info check the pair.
            get
            {
                return _measurementInfo.StoringMode;
            }
        }
        //     4) Das Aufnahmedatum und die Aufnahmezeit.
        public DateTime StoringDate
        {
            get
            {
                return _measurementInfo.StoringDate;
            }
            // Writes through the InfoBase type, so the measurement info object must derive from
            // InfoBase or the cast throws InvalidCastException; unlike SetStoringData, this path
            // uses no try-setter of this class.
            set
            {
                ((InfoBase)_measurementInfo).StoringDate = value;
            }
        }
        //     5) Die Dataset-Nummer (4 Bytes).
        public UInt32 DataSetId
        {
            // Stored as given with no range check; Clone copies it and Equals compares it.
            get { return _dataSetId; }
            set { _dataSetId = value; }
        }
        private UInt32 _dataSetId;

        //     6) Das Dataset-Overdrive-Flag (oberhalb des Dynamikbereichs).
        public bool DataSetOverdriven
        {
            get { return _dataSetOverdriven; }
            set { _dataSetOverdriven = value; }
        }
        //     7) GPS-Flag
        public GPSFlag GpsFlag
        {
            // All GPS values are read-only here and come from the GPS part; SetGpsData and
            // SetGpsCoordinates change them.
            get
            {
                return _gpsData.GpsFlag;
            }
        }
        //    7) GPS-Qualität
        public GPSQuality GpsQuality
        {
            get
            {
                return _gpsData.GpsQuality;
            }
        }
        //    7) GPS-Fix
        public GPSFixData GpsFix
        {
            get
            {
                return _gpsData.GpsFix;
            }
        }
        //    8) GPS-Anzahl empfangener Satelliten
        public short GpsSatellitesInUse
        {
            get
            {
                return _gpsData.GpsSatellitesInUse;
            }
        }
        //    9) GPS-Höhe
        public double GpsAltitude
        {
            get
            {
                return _gpsData.GpsAltitude;
            }
        }
        //    9) GPS-Breitengrad
        public double GpsLatitude
        {
            get
            {
                return _gpsData.GpsLatitude;
            }
        }
        //    9) GPS-Länge
        public double GpsLongitude
        {
            get
            {
                return _gpsData.GpsLongitude;
            }
        }
        //   10) Sprachannotierungs-Flag
        public bool VoiceCommentAvailable
        {
            get
            {
                return _measurementInfo.VoiceCommentAvailable;
            }
            set
            {
                _measurementInfo.VoiceCommentAvailable = value;
            }
        }
        //   11) Das zugehörige Gerätekommentarfeld als Klartext.
        public string Comment
        {
            // Changed through SetComment/TrySetComment, which let the measurement info reject the
            // text.
            get
            {
                return _measurementInfo.Comment;
            }
        }
        //   12) GPS-Annotationsflag
        public bool GpsDataAvailable
        {
            get
            {
                return _measurementInfo.GpsDataAvailable;
            }
            set
            {
                _measurementInfo.GpsDataAvailable = value;
            }
        }
        //   13) Die Seriennummer des Geräts.
        public string DeviceSerialNumber
        {
            // Read from the device part; the same serial is also held in the measurement info, and
            // the device setters keep the two in step.
            get
            {
                return _devicePartInfo.SerialNumber;
            }
        }
        //   14) Das Kalibrierdatum des Geräts.
        public DateTime DeviceCalibrationDate
        {
            get
            {
                return _devicePartInfo.CalibrationDate;
            }
        }
        //   15) Firmware-Version des Geräts
        public string DeviceFirmwareVersion
        {
            get
            {
                return _devicePartInfo.FirmwareVersion;
            }
        }
        //   16) Messkabel-Seriennummer
        public string CableSerialNumber
        {
            get
            {
                return _cablePartInfo.SerialNumber;
            }
        }
        //   17) Kalibrierdatum des Kabels
        public DateTime CableCalibrationDate
        {
            get
            {
                return _cablePartInfo.CalibrationDate;
            }
        }

        public void SetStoringData(StoringMode storingMode, DateTime storingDateTime)
        {
            // Throwing wrapper around the try-setter: on failure the exception message is the
            // LastError text that the try-setter has just stored.
            if (!TrySetStoringData(storingMode, storingDateTime))
            {
                throw new ArgumentException(LastError);
            }

        }


        public bool TrySetStoringData(StoringMode storingMode, DateTime storingDateTime)
        {
            if (_measurementInfo.TrySetStoringData(storingMode, storingDateTime))
            {
                return true;
            }
            // Only the failure path writes LastError; this method does not clear it on success.
            LastError = _measurementInfo.GetLastError();
            return false;
        }

        public void SetGpsData(GPSFlag flag, GPSQuality quality, GPSFixData gpsFix, short satellitesInUse)
        {
            if (!TrySetGpsData(flag, quality, gpsFix, satellitesInUse))
            {
                throw new ArgumentException(LastError);
            }
        }

        public bool TrySetGpsData(GPSFlag flag, GPSQuality quality, GPSFixData gpsFix, short satellitesInUse)
        {
            // Flag, quality, fix and satellite count go to the GPS part as one set so it can check
            // them together; coordinates go separately through TrySetGpsCoordinates.
            if (_gpsData.TrySetGpsData(flag, quality, gpsFix, satellitesInUse))
            {
                return true;
            }
            LastError = _gpsData.GetLastError();
            return false;
        }

        public void SetGpsCoordinates(double altitude, double latitude, double longitude)
        {
            if (!TrySetGpsCoordinates(altitude, latitude, longitude))
            {
                throw new ArgumentException(LastError);
            }
        }

        public bool TrySetGpsCoordinates(double altitude, double latitude, double longitude)
        {
            if (_gpsData.TrySetGpsCoordinates(altitude, latitude, longitude))
            {
                return true;
            }
            LastError = _gpsData.GetLastError();
            return false;
        }

        public void SetComment(string text)
        {
            if (!TrySetComment(text))
            {
                throw new ArgumentException(LastError);
            }
        }

        public bool TrySetComment(string text)
        {
            if (_measurementInfo.TrySetComment(text))
            {
                return true;
            }
            LastError = _measurementInfo.GetLastError();
            return false;
        }

        public void SetDeviceData(DateTime calibrationDate, string serialNumber, string firmwareVersion)
        {
            if (!TrySetDeviceData(calibrationDate, serialNumber, firmwareVersion))
            {
                throw new ArgumentException(LastError);
            }
        }

        public bool TrySetDeviceData(DateTime calibrationDate, string serialNumber, string firmwareVersion)
        {
            // The device part checks date, serial and firmware first, and only when it accepts
            // them is the serial copied into the measurement info, so a rejected call changes
            // neither.
            if (!_devicePartInfo.TrySetInfo(calibrationDate, serialNumber, firmwareVersion))
            {
                LastError = _devicePartInfo.GetLastError();
                return false;
            }
            // The result of this copy is not checked; success is reported once the device part has
            // accepted the data.
            _measurementInfo.TrySetDeviceSerialNumber(serialNumber);
            return true;
        }

        public void SetCablePartInfo(DateTime calibrationDate, string serialNumber)
        {
            if (!TrySetCablePartInfo(calibrationDate, serialNumber))
            {
                throw new ArgumentException(LastError);
            }
        }

        public bool TrySetCablePartInfo(DateTime calibrationDate, string serialNumber)
        {
            // Cable and antenna parts hold only a calibration date and a serial, and changing them
            // updates nothing else in this measurement.
            if (!_cablePartInfo.TrySetInfo(calibrationDate, serialNumber))
            {
                LastError = _cablePartInfo.GetLastError();
                return false;
            }
            return true;
        }
        public string AntennaSerialNumber
        {
            get
            {
                return _antennaPartInfo.SerialNumber;
            }
        }
        public DateTime AntennaCalibrationDate
        {
            get
            {
                return _antennaPartInfo.CalibrationDate;
            }
        }
        public void SetAntennaPartInfo(DateTime aCalibrationDate, string aSerialNumber)
        {
            if (!TrySetAntennaPartInfo(aCalibrationDate, aSerialNumber))
            {
                throw new ArgumentException(LastError);
            }
        }

        public bool TrySetAntennaPartInfo(DateTime aCalibrationDate, string aSerialNumber)
        {
            if (!_antennaPartInfo.TrySetInfo(aCalibrationDate, aSerialNumber))
            {
                LastError = _antennaPartInfo.GetLastError();
                return false;
            }
            return true;
        }
        /// <summary>
        /// These properties return the stored part objects themselves, not copies, so callers share
        /// state with this measurement.
        /// </summary>
        public IGpsData GpsData
        {
            get { return _gpsData; }
        }
        public IDevicePartInfoTzm DevicePartInfo
        {
            get { return _devicePartInfo; }
        }
        public IDevicePartInfoTzm CablePartInfo
        {
            get { return _cablePartInfo; }
        }
        public IMeasurementInfoTzm MeasurementInfo
        {
            get { return _measurementInfo; }
        }
        public IDevicePartInfoTzm AntennaPartInfo
        {
            get { return _antennaPartInfo; }
        }
        #endregion

        public object Clone()
        {
            // Building through the constructor gives the clone its index, serial and type, and the
            // dataset fields are copied next. The five parts the constructor created are then
            // replaced by whatever each of this object's parts returns from Clone.
            var clone = new MeasurementGeneral(Info, DeviceSerialNumber, Type);
            clone.DataSetId = DataSetId;
            clone.DataSetOverdriven = DataSetOverdriven;

            // Requires the measurement info to be a MeasurementInfoTzm; otherwise the as-cast
            // yields null and the following Clone call throws NullReferenceException.
            var measurementInfo = _measurementInfo as MeasurementInfoTzm;
            clone._measurementInfo = measurementInfo.Clone() as IMeasurementInfoInternal;
            clone._gpsData = _gpsData.Clone() as IGpsData;
            clone._antennaPartInfo = _antennaPartInfo.Clone() as IDevicePartInfoTzm;
            clone._devicePartInfo = _devicePartInfo.Clone() as IExtendedDevicePartInfo;
            clone._cablePartInfo = _cablePartInfo.Clone() as IDevicePartInfoTzm;
            return clone;
        }
        #region IEquatable<IMeasurementGeneral> Members

        public bool Equals(IMeasurementGeneral other)
        {
            // The cheap scalar checks come first. The other object must then also implement
            // IMeasurementGeneralInternal to expose its parts; if it does not, it counts as
            // unequal even when the dataset values match. Each part is compared by calling Equals
            // on the other side's part and passing this object's part.
            if (other == null) return false;
            if (other.DataSetId != DataSetId) return false;
            if (other.DataSetOverdriven != DataSetOverdriven) return false;

            var otherTzm = other as IMeasurementGeneralInternal;
            if (otherTzm == null) return false;
            if (!otherTzm.MeasurementInfo.Equals((IMeasurementInfoTzm)_measurementInfo)) return false;
            if (!otherTzm.GpsData.Equals(_gpsData)) return false;
            if (!otherTzm.DevicePartInfo.Equals((IDevicePartInfoTzm)_devicePartInfo)) return false;
            if (!otherTzm.AntennaPartInfo.Equals(_antennaPartInfo)) return false;
            if (!otherTzm.CablePartInfo.Equals(_cablePartInfo)) return false;
            return true;

        }

        #endregion

        #region IEquatable<IGpsData> Members

        /// <summary>
        /// Compares the given GPS object with this measurement's GPS part, not with the measurement
        /// as a whole; null yields false.
        /// </summary>
        public bool Equals(IGpsData other)
        {
            if (other == null)
            {
                return false;
            }
            return other.Equals(_gpsData);
        }

        #endregion

        #region IMeasurementInfoTzm Members

        public int NumberSubindices
        {
            get
            {
                return _measurementInfo.NumberSubindices;
            }
            set
            {
                _measurementInfo.NumberSubindices = value;
            }
        }
        /// <summary>
        /// Write-only switch: any assigned value resets the subindex count to zero. For example,
        /// assigning 7 leaves NumberSubindices at 0.
        /// </summary>
        public int NumberSubindicesIsZero
        {
            set
            {
                _measurementInfo.NumberSubindices = 0;
            }
        }

        public void ChangeIndex(IndexInfoTzm info)
        {
            if (!TryChangeIndex(info))
            {
                throw new ArgumentException(GetLastError());
            }
        }
        public bool TryChangeIndex(IndexInfoTzm info)
        {
            // Index validation is left to the measurement info; when it rejects the index, its
            // error text is copied into LastError.
            if (_measurementInfo.TryChangeIndex(info))
            {
                return true;
            }
            LastError = _measurementInfo.GetLastError();
            return false;
        }

        public void SetDeviceSerialNumber(string serialNumber)
        {
            if (!TrySetDeviceSerialNumber(serialNumber))
            {
                throw new ArgumentException(GetLastError());
            }
        }
        public bool TrySetDeviceSerialNumber(string serialNumber)
        {
            // Keeps the device part's current calibration date and firmware and replaces only the
            // serial, so the device part and the measurement info both end up with the new serial.
            // A rejected serial returns false, with LastError set by TrySetDeviceData.
            if (!TrySetDeviceData(DeviceCalibrationDate, serialNumber, DeviceFirmwareVersion))
            {
                return false;
            }
            _measurementInfo.TrySetDeviceSerialNumber(serialNumber);
            return true;
        }

        public void SetNumberSubindices(int number)
        {
            // Passes the number straight to the measurement info, with no try-variant and no error
            // copying; any check or exception comes from that object.
            _measurementInfo.SetNumberSubindices(number);
        }

        public bool Equals(IMeasurementInfoTzm other)
        {
            // other must not be null, because Equals is called on it; the comparison itself is
            // left to other's own Equals.
            return other.Equals((IMeasurementInfoTzm)_measurementInfo);
        }
        #endregion
    }
}
