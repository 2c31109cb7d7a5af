/*
 * Abstract base for one sub-measurement that holds two parts, a common setup object and a general
 * measurement object, and forwards nearly every property and setter to one of them. Setters come
 * in pairs: TryX calls the part's TryX and, on failure, copies the part's GetLastError() into
 * base.LastError; X calls TryX and throws ArgumentException with that text. Derived classes supply
 * OwnMeasurementType (read during construction), CreateNew (used by Clone) and ClearTraces.
 * Changing IsSubDataReadTzm raises SubDataRead with the parent measurement. After Dispose both
 * parts are null, so forwarding members then throw NullReferenceException.
 */
namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory
{
    using System;
    using System.Runtime.CompilerServices;
    using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common;
    using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
    using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Interfaces;

    /// <summary>
    /// Marked serializable, so the two part objects and the flags are serialized with it; the parts
    /// must themselves be serializable for that to succeed.
    /// </summary>
    [Serializable]
    public abstract class SubMeasurementTzm : ObjectModel.Common.ItemTryParseBase, ISubMeasurementInternal, ISubMeasurementTzm, ISetupCommonTzm, ObjectModel.Common.Interfaces.IItemBase, IEquatable<ISetupCommonTzm>, IEquatable<ISubMeasurementTzm>, IDisposable, IMeasurementGeneralInternal, IMeasurementGeneral, DataContainer.Intefaces.IGpsData, IEquatable<DataContainer.Intefaces.IGpsData>, ICloneable, IEquatable<IMeasurementGeneral>, IMeasurementInfoInternal, IMeasurementInfoTzm, IEquatable<IMeasurementInfoTzm>, IInfoBaseInternal, IInfoBase, ObjectModel.Common.Interfaces.ITryParsePattern
    {
        /// <summary>
        /// Handlers are kept in the private delegate field ad; add and remove are synchronized on
        /// this instance, so concurrent subscribers cannot overwrite each other's combine or
        /// remove.
        /// </summary>
        public event DbPartRead SubDataRead
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.ad += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.ad -= value;
            }
        }

        /// <summary>
        /// OwnMeasurementType is abstract and is read here, before the derived constructor body has
        /// run, so an override must return its type without depending on fields the derived
        /// constructor sets. The setup part starts as a fresh default SetupCommonTzm.
        /// </summary>
        protected SubMeasurementTzm(DataContainer.IndexInfoTzm info, string deviceSerial)
        {
            this._setupCommon = new SetupCommonTzm();
            this._general = new MeasurementGeneral(info, deviceSerial, this.OwnMeasurementType);
            this.RegisterForEvents();
        }

        public abstract void ClearTraces();
        protected abstract ISubMeasurementTzm CreateNew();
        private void RegisterForEvents()
        {
        }

        private void DeRegisterForEvents()
        {
        }

        public void Dispose()
        {
            this.Dispose(true);
        }

        /// <summary>
        /// The parts are released only on the first call with disposing true; _disposed is set to
        /// true in every case, so a later Dispose(true) after a Dispose(false) releases nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this._disposed && disposing)
            {
                this.DeRegisterForEvents();
                this._general = null;
                this._setupCommon = null;
            }
            this._disposed = true;
        }

        /// <summary>
        /// Each single-interface Equals compares only the part that owns that data, so two
        /// sub-measurements with equal setup but different general data are equal under this
        /// overload.
        /// </summary>
        public bool Equals(ISetupCommonTzm other) => 
            this._setupCommon.Equals(other);

        public bool Equals(IMeasurementGeneral other) => 
            this._general.Equals(other);

        public bool Equals(DataContainer.Intefaces.IGpsData other) => 
            this._general.Equals(other);

        public bool Equals(IMeasurementInfoTzm other) => 
            this._general.Equals(other);

        /// <summary>
        /// Equal only when the runtime types match exactly and both parts compare equal; a derived
        /// type and its base are never equal. A null other throws NullReferenceException from
        /// GetType.
        /// </summary>
        public virtual bool Equals(ISubMeasurementTzm other)
        {
            if (!other.GetType().Equals(base.GetType()))
            {
                return false;
            }
            ISubMeasurementInternal internal2 = other as ISubMeasurementInternal;
            if (internal2 == null)
            {
                return false;
            }
            // The comparison runs through the other object's parts, so it is their Equals
            // implementation that decides.
            if (!internal2.SetupCommon.Equals(this._setupCommon))
            {
                return false;
            }
            if (!internal2.MeasurementGeneral.Equals(this._general))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns null when there is no parent or the parent does not implement
        /// IMeasurementNewTzm; SubDataRead event arguments can therefore carry a null parent.
        /// </summary>
        public IMeasurementNewTzm GetParentMeasurement() => 
            (base.Parent as IMeasurementNewTzm);

        /// <summary>
        /// Throwing wrapper: the message is the LastError that TryChangeIndex copied from the
        /// general part.
        /// </summary>
        public void ChangeIndex(DataContainer.IndexInfoTzm info)
        {
            if (!this.TryChangeIndex(info))
            {
                throw new ArgumentException(base.LastError);
            }
        }

        /// <summary>
        /// Leaves this object unchanged on failure apart from LastError; whether the general part
        /// keeps a partial change is up to its own TryChangeIndex.
        /// </summary>
        public bool TryChangeIndex(DataContainer.IndexInfoTzm info)
        {
            if (!this._general.TryChangeIndex(info))
            {
                base.LastError = this._general.GetLastError();
                return false;
            }
            return true;
        }

        public void SetDeviceSerialNumber(string serialNumber)
        {
            if (!this.TrySetDeviceSerialNumber(serialNumber))
            {
                throw new ArgumentException(this.GetLastError());
            }
        }

        /// <summary>
        /// On failure this method does not copy the general part's error into LastError;
        /// SetDeviceSerialNumber throws with this object's GetLastError().
        /// </summary>
        public bool TrySetDeviceSerialNumber(string serialNumber)
        {
            if (this._general.TrySetDeviceSerialNumber(serialNumber))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Forwards straight to the general part with no success check or error capture.
        /// </summary>
        public void SetNumberSubindices(int number)
        {
            this._general.SetNumberSubindices(number);
        }

        /// <summary>
        /// The getter returns 0 in every case and the setter discards its value; neither touches
        /// the general part.
        /// </summary>
        public int NumberSubindices
        {
            get => 
                0;
            set
            {
            }
        }

        public int NumberSubindicesIsZero
        {
            set
            {
            }
        }

        public ISetupCommonTzm SetupCommon =>
            this._setupCommon;

        public IMeasurementGeneral MeasurementGeneral =>
            this._general;

        /// <summary>
        /// Plain stored flag with no event and no link to either part.
        /// </summary>
        public bool IsMeasurementFrameOk
        {
            get => 
                this._isMeasurementFrameOk;
            set
            {
                this._isMeasurementFrameOk = value;
            }
        }

        /// <summary>
        /// SubDataRead fires only when the value actually changes: going false to true raises it
        /// once, and setting true again raises nothing.
        /// </summary>
        public bool IsSubDataReadTzm
        {
            get => 
                this._isSubDataRead;
            set
            {
                if (this._isSubDataRead != value)
                {
                    this._isSubDataRead = value;
                    // Skipping the call when ad is null avoids invoking an empty delegate when
                    // nobody has subscribed.
                    if (this.ad != null)
                    {
                        // The arguments pass the parent measurement (possibly null) and this
                        // sub-measurement, so handlers can locate both levels.
                        this.ad(this, new Common.DbReadingEventArgs(this.GetParentMeasurement(), this));
                    }
                }
            }
        }

        /// <summary>
        /// Write-only setter on the same backing field as IsSubDataReadTzm but without the event,
        /// so the flag can be set or reset silently; a later IsSubDataReadTzm assignment of the
        /// same value then raises nothing.
        /// </summary>
        public bool IsSubDataRead
        {
            set
            {
                this._isSubDataRead = value;
            }
        }

        public bool IsSubDataValid
        {
            get => 
                this._isSubDataValid;
            set
            {
                this._isSubDataValid = value;
            }
        }

        /// <summary>
        /// From here to CableName, values live in the setup part; writes go straight through with
        /// no validation at this level.
        /// </summary>
        public float MeasurementRange
        {
            get => 
                this._setupCommon.MeasurementRange;
            set
            {
                this._setupCommon.MeasurementRange = value;
            }
        }

        public Common.Interfaces.SRMUnit SelectedUnit
        {
            get => 
                this._setupCommon.SelectedUnit;
            set
            {
                this._setupCommon.SelectedUnit = value;
            }
        }

        public Common.Interfaces.WorldUnit SelectedWorldUnit
        {
            get => 
                this._setupCommon.SelectedWorldUnit;
            set
            {
                this._setupCommon.SelectedWorldUnit = value;
            }
        }

        public float WorldUnitOffset
        {
            get => 
                this._setupCommon.WorldUnitOffset;
            set
            {
                this._setupCommon.WorldUnitOffset = value;
            }
        }

        public Common.Interfaces.Axis Axis
        {
            get => 
                this._setupCommon.Axis;
            set
            {
                this._setupCommon.Axis = value;
            }
        }

        public string StandardName =>
            this._setupCommon.StandardName;

        public string ServiceTableName =>
            this._setupCommon.ServiceTableName;

        public string AntennaName =>
            this._setupCommon.AntennaName;

        /// <summary>
        /// Same throwing-wrapper pattern as the other setters, with the message taken from the
        /// setup part's last error.
        /// </summary>
        public void SetAntennaName(string name)
        {
            if (!this.TrySetAntennaName(name))
            {
                throw new ArgumentException(base.LastError);
            }
        }

        /// <summary>
        /// Name setters for antenna, cable, standard and service all forward to the setup part and
        /// copy its error on failure.
        /// </summary>
        public bool TrySetAntennaName(string name)
        {
            if (!this._setupCommon.TrySetAntennaName(name))
            {
                base.LastError = this._setupCommon.GetLastError();
                return false;
            }
            return true;
        }

        public string CableName =>
            this._setupCommon.CableName;

        public void SetCableName(string name)
        {
            if (!this.TrySetCableName(name))
            {
                throw new ArgumentException(base.LastError);
            }
        }

        public bool TrySetCableName(string name)
        {
            if (!this._setupCommon.TrySetCableName(name))
            {
                base.LastError = this._setupCommon.GetLastError();
                return false;
            }
            return true;
        }

        public void SetStandardName(string name)
        {
            if (!this.TrySetStandardName(name))
            {
                throw new ArgumentException(base.LastError);
            }
        }

        public bool TrySetStandardName(string name)
        {
            if (!this._setupCommon.TrySetStandardName(name))
            {
                base.LastError = this._setupCommon.GetLastError();
                return false;
            }
            return true;
        }

        public void SetServiceName(string name)
        {
            if (!this.TrySetServiceName(name))
            {
                throw new ArgumentException(base.LastError);
            }
        }

        public bool TrySetServiceName(string name)
        {
            if (!this._setupCommon.TrySetServiceName(name))
            {
                base.LastError = this._setupCommon.GetLastError();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Index, type, storing, data-set, GPS, comment and device-part values from here on are
        /// read from the general part.
        /// </summary>
        public DataContainer.IndexInfoTzm Info =>
            this._general.Info;

        public MeasurementTypeTzm Type
        {
            get => 
                this._general.Type;
            set
            {
                this._general.Type = value;
            }
        }

        public StoringMode StoringMode =>
            this._general.StoringMode;

        public DateTime StoringDate =>
            this._general.StoringDate;

        /// <summary>
        /// Read and written directly on the general part with no Try pattern, so no LastError is
        /// produced.
        /// </summary>
        public uint DataSetId
        {
            get => 
                this._general.DataSetId;
            set
            {
                this._general.DataSetId = value;
            }
        }

        public bool DataSetOverdriven
        {
            get => 
                this._general.DataSetOverdriven;
            set
            {
                this._general.DataSetOverdriven = value;
            }
        }

        public GPSFlag GpsFlag =>
            this._general.GpsFlag;

        public GPSQuality GpsQuality =>
            this._general.GpsQuality;

        public GPSFixData GpsFix =>
            this._general.GpsFix;

        public short GpsSatellitesInUse =>
            this._general.GpsSatellitesInUse;

        public double GpsAltitude =>
            this._general.GpsAltitude;

        public double GpsLatitude =>
            this._general.GpsLatitude;

        public double GpsLongitude =>
            this._general.GpsLongitude;

        public bool VoiceCommentAvailable
        {
            get => 
                this._general.VoiceCommentAvailable;
            set
            {
                this._general.VoiceCommentAvailable = value;
            }
        }

        public string Comment =>
            this._general.Comment;

        public bool GpsDataAvailable
        {
            get => 
                this._general.GpsDataAvailable;
            set
            {
                this._general.GpsDataAvailable = value;
            }
        }

        /// <summary>
        /// Storing mode and date are set together in one call to the general part, so a failure
        /// leaves LastError from that part.
        /// </summary>
        public void SetStoringData(Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.StoringMode storingMode, DateTime storingDateTime)
        {
            if (!this.TrySetStoringData(storingMode, storingDateTime))
            {
                throw new ArgumentException(base.LastError);
            }
        }

        public bool TrySetStoringData(Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.StoringMode storingMode, DateTime storingDateTime)
        {
            if (!this._general.TrySetStoringData(storingMode, storingDateTime))
            {
                base.LastError = this._general.GetLastError();
                return false;
            }
            return true;
        }

        public void SetGpsData(GPSFlag flag, GPSQuality quality, GPSFixData gpsFix, short satellitesInUse)
        {
            if (!this.TrySetGpsData(flag, quality, gpsFix, satellitesInUse))
            {
                throw new ArgumentException(base.LastError);
            }
        }

        /// <summary>
        /// GPS status values are set here, while altitude, latitude and longitude go through
        /// TrySetGpsCoordinates separately.
        /// </summary>
        public bool TrySetGpsData(GPSFlag flag, GPSQuality quality, GPSFixData gpsFix, short satellitesInUse)
        {
            if (!this._general.TrySetGpsData(flag, quality, gpsFix, satellitesInUse))
            {
                base.LastError = this._general.GetLastError();
                return false;
            }
            return true;
        }

        public void SetGpsCoordinates(double altitude, double latitude, double longitude)
        {
            if (!this.TrySetGpsCoordinates(altitude, latitude, longitude))
            {
                throw new ArgumentException(base.LastError);
            }
        }

        public bool TrySetGpsCoordinates(double altitude, double latitude, double longitude)
        {
            if (!this._general.TrySetGpsCoordinates(altitude, latitude, longitude))
            {
                base.LastError = this._general.GetLastError();
                return false;
            }
            return true;
        }

        public void SetComment(string text)
        {
            if (!this.TrySetComment(text))
            {
                throw new ArgumentException(base.LastError);
            }
        }

        public bool TrySetComment(string text)
        {
            if (!this._general.TrySetComment(text))
            {
                base.LastError = this._general.GetLastError();
                return false;
            }
            return true;
        }

        public string AntennaSerialNumber =>
            this._general.AntennaSerialNumber;

        public DateTime AntennaCalibrationDate =>
            this._general.AntennaCalibrationDate;

        public DataContainer.Intefaces.IDevicePartInfoTzm AntennaPartInfo =>
            this._general.AntennaPartInfo;

        /// <summary>
        /// Calibration date and serial number are handed over as one pair to the general part.
        /// </summary>
        public void SetAntennaPartInfo(DateTime calibrationDate, string serialNumber)
        {
            if (!this.TrySetAntennaPartInfo(calibrationDate, serialNumber))
            {
                throw new ArgumentException(base.LastError);
            }
        }

        public bool TrySetAntennaPartInfo(DateTime calibrationDate, string serialNumber)
        {
            if (!this._general.TrySetAntennaPartInfo(calibrationDate, serialNumber))
            {
                base.LastError = this._general.GetLastError();
                return false;
            }
            return true;
        }

        public string CableSerialNumber =>
            this._general.CableSerialNumber;

        public DateTime CableCalibrationDate =>
            this._general.CableCalibrationDate;

        public void SetCablePartInfo(DateTime calibrationDate, string serialNumber)
        {
            if (!this.TrySetCablePartInfo(calibrationDate, serialNumber))
            {
                throw new ArgumentException(base.LastError);
            }
        }

        public bool TrySetCablePartInfo(DateTime calibrationDate, string serialNumber)
        {
            if (!this._general.TrySetCablePartInfo(calibrationDate, serialNumber))
            {
                base.LastError = this._general.GetLastError();
                return false;
            }
            return true;
        }

        public string DeviceSerialNumber =>
            this._general.DeviceSerialNumber;

        public DateTime DeviceCalibrationDate =>
            this._general.DeviceCalibrationDate;

        public string DeviceFirmwareVersion =>
            this._general.DeviceFirmwareVersion;

        /// <summary>
        /// Calibration date, serial number and firmware version are passed together; the serial
        /// number can also be changed alone through SetDeviceSerialNumber.
        /// </summary>
        public void SetDeviceData(DateTime calibrationDate, string serialNumber, string firmwareVersion)
        {
            if (!this.TrySetDeviceData(calibrationDate, serialNumber, firmwareVersion))
            {
                throw new ArgumentException(base.LastError);
            }
        }

        public bool TrySetDeviceData(DateTime calibrationDate, string serialNumber, string firmwareVersion)
        {
            if (!this._general.TrySetDeviceData(calibrationDate, serialNumber, firmwareVersion))
            {
                base.LastError = this._general.GetLastError();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds the copy with the derived CreateNew, whose construction already made default
        /// parts, then replaces those parts with clones of this object's parts. Flags such as
        /// IsSubDataValid and IsMeasurementFrameOk and any SubDataRead subscribers are not copied,
        /// so the clone starts with them false and empty.
        /// </summary>
        public virtual object Clone()
        {
            SubMeasurementTzm tzm = this.CreateNew() as SubMeasurementTzm;
            if (tzm == null)
            {
                // When CreateNew returns something that is not a SubMeasurementTzm, Clone returns
                // null.
                return tzm;
            }
            // If a part's Clone result does not implement the field's interface, the as-cast
            // leaves that field null in the copy.
            tzm._setupCommon = this._setupCommon.Clone() as ISetupCommonTzm;
            tzm._general = this._general.Clone() as IMeasurementGeneralInternal;
            return tzm;
        }

        public DataContainer.Intefaces.IGpsData GpsData =>
            this._general.GpsData;

        public Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer.Intefaces.IDevicePartInfoTzm DevicePartInfo =>
            this._general.DevicePartInfo;

        public Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer.Intefaces.IDevicePartInfoTzm CablePartInfo =>
            this._general.CablePartInfo;

        public Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.IMeasurementInfoTzm MeasurementInfo =>
            this._general.MeasurementInfo;

        /// <summary>
        /// Read by the constructor to tag the general part, so it has to be answerable before the
        /// derived constructor runs.
        /// </summary>
        public abstract MeasurementTypeTzm OwnMeasurementType { get; }

        /// <summary>
        /// Backing delegate for SubDataRead, changed only under the synchronized accessors.
        /// </summary>
        private DbPartRead ad;
        /// <summary>
        /// Owned setup part, replaced by Clone and set to null by Dispose.
        /// </summary>
        private ISetupCommonTzm _setupCommon;
        /// <summary>
        /// Protected so derived classes can reach the general part directly; it is null after
        /// Dispose.
        /// </summary>
        protected IMeasurementGeneralInternal _general;
        private bool _isMeasurementFrameOk;
        private bool _isSubDataRead;
        private bool _isSubDataValid;
        /// <summary>
        /// Set by Dispose(bool) in every call; protected so overriding Dispose methods can check
        /// it.
        /// </summary>
        protected bool _disposed;
    }
}
