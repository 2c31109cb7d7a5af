namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common
{
    using System;

    using Jalvanor.SRM3006.ObjectModel.Common;
    using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
    using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer;
    using Jalvanor.SRM3006.ObjectModel.Miscellaneous;

    /// <summary>
    /// Base class for all classes stored in DatabaseDev.
    /// </summary>
    public abstract class InfoBase : ItemTryParseBase, IInfoBaseInternal, IEquatable<IInfoBase>
    {
        #region ..Fields..................................................

        private IndexInfoTzm _info;
        private MeasurementTypeTzm _type;
        private string _deviceSerialNumber;
        private StoringMode _storingMode;
        protected DateTime _storingDate;
        private string _comment;
        private bool _voiceCommentAvailable;
        private bool _gpsDataAvailable;

        #endregion

        #region ..Constructors.............................................

        /// <summary>
        /// Initializes a new instance of derived classes.
        /// </summary>
        /// <param name="info">The info.</param>
        /// <param name="deviceSerialNumber">The device serial number.</param>
        /// <param name="type">The type.</param>
        /// <param name="storingMode">The storing mode.</param>
        /// <param name="storingDate">The storing date.</param>
        /// <param name="comment">The comment.</param>
        protected InfoBase(
            IndexInfoTzm info,
            string deviceSerialNumber,
            MeasurementTypeTzm type,
            StoringMode storingMode,
            DateTime storingDate,
            string comment)
        {
            // Every setter below goes through its Try variant and throws ArgumentException with
            // the last error on failure, so a constructed instance always has a non-null index and
            // a comment of at most 40 characters.
            this.ChangeIndex(info);
            this._deviceSerialNumber = deviceSerialNumber;
            this._type = type;
            this.SetStoringData(storingMode, storingDate);
            // A null comment is not rejected by a length check; TrySetComment reads text.Length,
            // so passing null here throws NullReferenceException rather than ArgumentException.
            this.SetComment(comment);

            // Voice and GPS flags start false and are set afterwards through their properties; the
            // constructor takes no values for them.
            this._voiceCommentAvailable = false;
            this._gpsDataAvailable = false;
        }

        #endregion

        #region IInfoBase Members

        /// <summary>
        /// Changes index.
        /// </summary>
        /// <param name="info">The info.</param>
        public void ChangeIndex(IndexInfoTzm info)
        {
            // If index is changed in file, the file is moved; in result the original file
            // name is not valid. So a new identity is necessary.

            if (!this.TryChangeIndex(info))
                throw new ArgumentException(this.GetLastError());
        }

        /// <summary>
        /// Tries to  change index.
        /// </summary>
        /// <param name="info">The info.</param>
        /// <returns>
        /// <c>true</c> when valid index is given; otherwise <c>false</c>.
        /// </returns>
        public bool TryChangeIndex(IndexInfoTzm info)
        {
            // Null is the only rejected index, and it returns false without setting LastError, so
            // ChangeIndex then throws with whatever error was recorded earlier.
            if (null == info)
                return false;

            this._info = info;

            return true; //lint !e506
        }

        /// <summary>
        /// Sets the serial number.
        /// </summary>
        /// <param name="serialNumber">The serial number.</param>
        public void SetDeviceSerialNumber(string serialNumber)
        {
            // The originating device may not have a serial number or
            // the user may delete a device, in effect serial numbers must not be
            // alter the identity of a item. 
            if (!this.TrySetDeviceSerialNumber(serialNumber))
                throw new ArgumentException(this.GetLastError());
        }

        /// <summary>
        /// Tries to set a new value for the device serial number.
        /// Identity isn't changed.
        /// </summary>
        /// <param name="serialNumber">The new serial number.</param>
        /// <returns>
        /// Always <c>true</c>.
        /// </returns>
        public bool TrySetDeviceSerialNumber(string serialNumber)
        {
            // Any value, including null or empty, is accepted; this method never fails, so
            // SetDeviceSerialNumber never throws.
            this._deviceSerialNumber = serialNumber;
            return true; //lint !e506
        }

        /// <summary>
        /// Gets the info.
        /// </summary>
        /// <value>The info.</value>
        public IndexInfoTzm Info
        {
            get
            {
                return this._info;
            }
        }

        /// <summary>
        /// Gets the device serial number.
        /// </summary>
        /// <value>The device serial number.</value>
        public string DeviceSerialNumber
        {
            get
            {
                return this._deviceSerialNumber;
            }
        }

        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        /// <value>The type.</value>
        public MeasurementTypeTzm Type
        {
            get
            {
                return this._type;
            }

            set
            {
                this._type = value;
            }
        }

        /// <summary>
        /// Gets the storing mode.
        /// </summary>
        /// <value>The storing mode.</value>
        public StoringMode StoringMode
        {
            get
            {
                return this._storingMode;
            }
        }

        /// <summary>
        /// Gets the storing date.
        /// </summary>
        /// <value>The storing date.</value>
        public DateTime StoringDate
        {
            get
            {
                return this._storingDate;
            }

            set
            {
                this._storingDate = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether [voice comment available].
        /// </summary>
        /// <value>
        /// <c>true</c> if [voice comment available]; otherwise, <c>false</c>.
        /// </value>
        public bool VoiceCommentAvailable
        {
            get
            {
                return this._voiceCommentAvailable;
            }

            set
            {
                this._voiceCommentAvailable = value;
            }
        }

        /// <summary>
        /// Gets the comment.
        /// </summary>
        /// <value>The comment.</value>
        public string Comment
        {
            get
            {
                return this._comment;
            }
        }

        /// <summary>
        /// Gets a value indicating whether [GPS data available].
        /// </summary>
        /// <value>
        /// <c>true</c> if [GPS data available]; otherwise, <c>false</c>.
        /// </value>
        public bool GpsDataAvailable
        {
            get
            {
                return this._gpsDataAvailable;
            }

            set
            {
                this._gpsDataAvailable = value;
            }
        }

        /// <summary>
        /// Sets the storing data.
        /// </summary>
        /// <param name="storingMode">The storing mode.</param>
        /// <param name="storingDateTime">The storing date time.</param>
        public void SetStoringData(StoringMode storingMode, DateTime storingDateTime)
        {
            if (!this.TrySetStoringData(storingMode, storingDateTime))
                throw new ArgumentException(this.GetLastError());
        }

        /// <summary>
        /// Tries to set storing data.
        /// </summary>
        /// <param name="storingMode">The storing mode.</param>
        /// <param name="storingDateTime">The storing date time.</param>
        /// <returns>Always <c>true</c>.</returns>
        public bool TrySetStoringData(
            StoringMode storingMode, DateTime storingDateTime)
        {
            // Mode and date are taken without validation; the StoringDate setter can also change
            // the date alone without touching the mode.
            this._storingMode = storingMode;
            this._storingDate = storingDateTime;
            return true; //lint !e506
        }

        /// <summary>
        /// Sets the comment.
        /// </summary>
        /// <param name="text">The text.</param>
        public void SetComment(string text)
        {
            if (!this.TrySetComment(text))
                throw new ArgumentException(this.GetLastError());
        }

        /// <summary>
        /// Tries to set a new value for comment.
        /// </summary>
        /// <param name="text">The new comment.</param>
        /// <returns>
        ///   <c>true</c> if lenght &lt;= 40.; otherwise <c>false</c>.
        /// </returns>
        public bool TrySetComment(string text)
        {
            // The limit is 40 characters; 40 passes, 41 fails. The message is formatted from a
            // language string with the limit as argument, and the old comment stays unchanged on
            // failure.
            if (text.Length > 40)
            {
                this.LastError = string.Format(
                    LanguagePicker.Instance.GetValueForID("ID_StringExceedsMaximumNumber"),
                    40);
                return false;
            }

            this._comment = text;
            return true; //lint !e506
        }

        #endregion

        #region IEquatable<IInfoBase> Members
        
        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns>
        /// true if the current object is equal to the <paramref name="other"/> parameter; otherwise, false.
        /// </returns>
        public virtual bool Equals(IInfoBase other)
        {
            // Instances of different concrete types never compare equal even if every shared field
            // matches. A null other throws here rather than returning false.
            if (other.GetType() != this.GetType())
                return false;

            // Info is compared with Equals, all other fields by value; every field including the
            // voice and GPS flags must match.
            if (!other.Info.Equals(this.Info))
                return false;

            if (other.DeviceSerialNumber != this.DeviceSerialNumber)
                return false;

            if (other.Comment != this.Comment)
                return false;

            if (!other.StoringDate.Equals(this.StoringDate))
                return false;

            if (other.StoringMode != this.StoringMode)
                return false;

            if (other.VoiceCommentAvailable != this.VoiceCommentAvailable)
                return false;

            if (other.GpsDataAvailable != this.GpsDataAvailable)
                return false;

            return true;
        }

        #endregion
    }
}
