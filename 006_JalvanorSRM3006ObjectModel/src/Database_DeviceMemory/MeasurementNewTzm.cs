/*
 * Models one measurement held in device memory. Header data such as index, device serial, type,
 * storing mode and date, comment, flags and the subindex count live in an IMeasurementInfoInternal
 * object that most properties forward to, while the submeasurements sit in an
 * ItemBaseWithRemoveCollection. TryAddSubmeasurement checks a submeasurement's index, type and
 * subindex against this measurement before it joins the collection. The collection's add and
 * remove events wire each member's SubDataRead to this object's SubDataRead event, so listeners
 * subscribe only here. NumberSubindices has to be raised before submeasurements with higher
 * subindices are added, and Dispose releases submeasurements and the voice stream, leaving the
 * info object and collection null.
 */
using System;
using System.IO;
using Jalvanor.SRM3006.ObjectModel.Common;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory
{
    /// <summary>
    /// A measurement in SRM3006 device memory
    /// </summary>
    [Serializable]
    public class MeasurementNewTzm : ItemTryParseBase, IMeasurementNewInternal
    {
        #region Private Fields

        /// <summary>
        /// Subindices are 1-based; this bound starts the comparison in Equals and ends the
        /// descending loop in Dispose.
        /// </summary>
        private const int MinSubindex = 1;
        /// <summary>
        /// Backing delegates for the three events at the end of the class; each is null while
        /// nobody is subscribed.
        /// </summary>
        private DbPartRead _infoSubmeasurementsRead;
        private DbPartRead _subDataRead;
        private DbPartRead _voiceCommentRead;
        private bool _isInfoSubMeasurementsRead;
        private bool _isVoiceCommentRead;
        /// <summary>
        /// Disposed by Dispose, so the stream assigned here is owned by this measurement.
        /// </summary>
        private Stream _voiceCommentSoundData;
        /// <summary>
        /// Holds all header data; set to null by Dispose, after which the forwarding properties
        /// cannot be used.
        /// </summary>
        private IMeasurementInfoInternal _measurementInfo;
        private ItemBaseWithRemoveCollection<ISubMeasurementTzm> _subMeasurements;
        private bool _isMeasurementFrameOk;
        private bool _disposed;

        #endregion

        #region Construction

        /// <summary>
        /// Constructor
        /// </summary>
        public MeasurementNewTzm(IndexInfoTzm info,
            string deviceSerial,
            MeasurementTypeTzm type)
        {
            // The collection is created and its add/remove handlers are registered before anything
            // is added, so every later submeasurement gets its SubDataRead forwarded.
            _subMeasurements = new ItemBaseWithRemoveCollection<ISubMeasurementTzm>();
            _subMeasurements.Parent = this;
            RegisterSubCollectionEvents();
            // Starts with manual storing mode, the current local time and an empty comment;
            // SetStoringData and SetComment replace these.
            _measurementInfo = new MeasurementInfoTzm(info, 0, deviceSerial, type, StoringMode.Man, DateTime.Now, string.Empty);
        }

        private void RegisterSubCollectionEvents()
        {
            _subMeasurements.OnItemCollectionAdd += _subMeasurements_OnItemCollectionAdd;
            _subMeasurements.OnItemCollectionRemove += _subMeasurements_OnItemCollectionRemove;
        }

        private void _subMeasurements_OnItemCollectionRemove(
            IItemBaseCollection<ISubMeasurementTzm> collection, ItemEventArgs e)
        {
            var subMeasurement = e.Item as ISubMeasurementTzm;
            DeRegisterSubMeasurementEvents(subMeasurement);
        }

        private void _subMeasurements_OnItemCollectionAdd(
            IItemBaseCollection<ISubMeasurementTzm> collection, ItemEventArgs e)
        {
            var subMeasurement = e.Item as ISubMeasurementTzm;
            RegisterSubMeasurementEvents(subMeasurement);
        }

        private void RegisterSubMeasurementEvents(ISubMeasurementTzm sub)
        {
            sub.SubDataRead += sub_SubDataRead;
        }

        private void DeRegisterSubMeasurementEvents(ISubMeasurementTzm sub)
        {
            sub.SubDataRead -= sub_SubDataRead;
        }

        /// <summary>
        /// Re-raises a submeasurement's read notification to this measurement's SubDataRead
        /// subscribers, keeping the submeasurement as sender rather than this object.
        /// </summary>
        void sub_SubDataRead(object sender, DbReadingEventArgs args)
        {
            if (_subDataRead != null)
            {
                _subDataRead(sender, args);
            }
        }

        #endregion

        #region IMeasurement Member

        /// <summary>
        /// Gets/sets the index of the measurment
        /// </summary>
        public IndexInfoTzm Info
        {
            get { return _measurementInfo.Info; }
            // The setter changes only the info object's index and ignores its Boolean result;
            // TryChangeIndex below also re-indexes the submeasurements.
            set { _measurementInfo.TryChangeIndex(value); }
        }

        /// <summary>
        /// Gets serial of the device the measurement belongs to
        /// </summary>
        public string DeviceSerialNumber
        {
            get { return _measurementInfo.DeviceSerialNumber; }
        }

        /// <summary>
        /// Gets/sets the measurment type
        /// </summary>
        public MeasurementTypeTzm Type
        {
            get { return _measurementInfo.Type; }
            set { _measurementInfo.Type = value; }
        }

        /// <summary>
        /// Gets the mode of measurement storing
        /// </summary>
        public StoringMode StoringMode
        {
            get { return _measurementInfo.StoringMode; }
        }

        /// <summary>
        /// Gets the date of measurement storing
        /// </summary>
        public DateTime StoringDate
        {
            get { return _measurementInfo.StoringDate; }
        }

        /// <summary>
        /// Gets/sets the information if the voice comment is available
        /// </summary>
        public virtual bool VoiceCommentAvailable
        {
            get { return _measurementInfo.VoiceCommentAvailable; }
            set { _measurementInfo.VoiceCommentAvailable = value; }
        }

        /// <summary>
        /// Gets the comment
        /// </summary>
        public string Comment
        {
            get { return _measurementInfo.Comment; }
        }

        /// <summary>
        /// Gets/sets the inforamtion if GPS data is available
        /// </summary>
        public virtual bool GpsDataAvailable
        {
            get { return _measurementInfo.GpsDataAvailable; }
            set { _measurementInfo.GpsDataAvailable = value; }
        }

        /// <summary>
        /// Sets the individual storing data
        /// </summary>
        /// <param name="storingMode"></param>
        /// <param name="storingDateTime"></param>
        public void SetStoringData(StoringMode storingMode, DateTime storingDateTime)
        {
            // The exception text is the error the info object reported, copied into LastError by
            // TrySetStoringData.
            if (!TrySetStoringData(storingMode, storingDateTime))
            {
                throw new ArgumentException(LastError);
            }
        }

        /// <summary>
        /// Tries to setthe individual storing data
        /// </summary>
        /// <param name="storingMode"></param>
        /// <param name="storingDateTime"></param>
        public bool TrySetStoringData(StoringMode storingMode, DateTime storingDateTime)
        {
            // Validation is left entirely to the info object; on failure its error is copied so
            // callers of this class can read it through LastError.
            if (!_measurementInfo.TrySetStoringData(storingMode, storingDateTime))
            {
                LastError = _measurementInfo.GetLastError();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Sets the individual comment
        /// </summary>
        /// <param name="text"></param>
        public void SetComment(string text)
        {
            if (!TrySetComment(text))
            {
                throw new ArgumentException(LastError);
            }
        }

        /// <summary>
        /// Tries to set the individual comment
        /// </summary>
        /// <param name="text"></param>
        public bool TrySetComment(string text)
        {
            // Same pattern as TrySetStoringData: the info object decides, and its error text is
            // copied into LastError.
            if (!_measurementInfo.TrySetComment(text))
            {
                LastError = _measurementInfo.GetLastError();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Gets/sets is the measurement frame read OK from the device
        /// </summary>
        public bool IsMeasurementFrameOk
        {
            // A plain flag; unlike the read flags below, setting it raises no event.
            get { return _isMeasurementFrameOk; }
            set { _isMeasurementFrameOk = value; }
        }

        /// <summary>
        /// Gets the collection of submeasurments (results)
        /// </summary>
        public ItemBaseWithRemoveCollection<ISubMeasurementTzm> SubMeasurementsTzm
        {
            get { return _subMeasurements; }
            set { _subMeasurements = value; }
        }

        /// <summary>
        /// Makes a deep copy of this instance
        /// </summary>
        /// <returns>Copy</returns>
        public object Clone()
        {
            // Builds the copy from index, serial and type, then copies storing data, comment and
            // flags. NumberSubindices is copied before any submeasurement is added because
            // TryAddSubmeasurement rejects subindices above it; on the fresh, empty clone the
            // setter's checks always pass.
            MeasurementNewTzm clonedMeasurement =
                new MeasurementNewTzm(Info, DeviceSerialNumber, Type);
            clonedMeasurement.TrySetStoringData(StoringMode, StoringDate);
            clonedMeasurement.TrySetComment(Comment);
            clonedMeasurement.VoiceCommentAvailable = VoiceCommentAvailable;
            clonedMeasurement.GpsDataAvailable = GpsDataAvailable;
            clonedMeasurement.NumberSubindices = NumberSubindices;

            foreach (ISubMeasurementTzm sub in _subMeasurements)
            {
                // A submeasurement whose Clone result is not an ISubMeasurementTzm, or that
                // TryAddSubmeasurement rejects, is left out of the copy without error.
                var cloned = sub.Clone() as ISubMeasurementTzm;
                if (cloned != null)
                {
                    clonedMeasurement.TryAddSubmeasurement(cloned);
                }
            }
            return clonedMeasurement;
        }

        /// <summary>
        /// Checks numbersubindices and all submeasurements object members for equalnes
        /// </summary>
        public bool Equals(IMeasurementNewTzm other)
        {
            // Only objects of exactly the same runtime type can compare equal.
            if (other.GetType() != GetType())
            {
                return false;
            }

            // Header data is compared through the other object's IMeasurementInfoTzm view; an
            // object that doesn't expose that interface is unequal.
            var info = other as IMeasurementInfoTzm;
            if (info == null)
            {
                return false;
            }
            if (!info.Equals(this))
            {
                return false;
            }
            if (other.NumberSubindices != NumberSubindices)
            {
                return false;
            }
            // With no collection, as after Dispose, the two count as equal only when the other has
            // no submeasurement at subindex 1.
            if (_subMeasurements == null)
            {
                return (other.GetSubmeasurement(MinSubindex) == null);
            }
            // Walks subindices 1 to NumberSubindices, which both sides share, so a gap between
            // stored subindices leaves no subindex unchecked.
            for (int i = 0; i < NumberSubindices; i++)
            {
                ISubMeasurementTzm original = GetSubmeasurement(i + MinSubindex);
                ISubMeasurementTzm cloned = other.GetSubmeasurement(i + MinSubindex);
                // A slot empty on both sides matches; when this side has a submeasurement, its own
                // Equals decides and is passed null if the other side lacks that subindex.
                if (original == null && cloned != null)
                {
                    return false;
                }
                if (original != null && !original.Equals(cloned))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Adds a submeasurement to the collection
        /// </summary>
        /// <param name="submeasurement">Submeasurment to be added</param>
        public void AddSubmeasurement(ISubMeasurementTzm submeasurement)
        {
            if (!TryAddSubmeasurement(submeasurement))
            {
                // The exception carries whatever GetLastError returns once TryAddSubmeasurement
                // has refused the item.
                throw new ArgumentException(GetLastError());
            }
        }

        /// <summary>
        /// Tries to add a submeasurement to the collection
        /// </summary>
        /// <param name="submeasurement">Submeasurment to be added</param>
        public bool TryAddSubmeasurement(ISubMeasurementTzm submeasurement)
        {
            // A submeasurement must carry this measurement's index; for example, index 5 cannot go
            // into a measurement with index 7.
            if (submeasurement.Info.Index != Info.Index)
            {
                return false;
            }
            // Types None and Mixed accept a submeasurement of any type and skip the subindex range
            // check below, so only the collection's own TryAdd can refuse it.
            if (Type == MeasurementTypeTzm.None || Type == MeasurementTypeTzm.Mixed)
            {
                if (!_subMeasurements.TryAdd(submeasurement))
                {
                    return false;
                }
                submeasurement.Parent = this;
                return true;
            }
            // For every remaining type except Direction and Direction_External, the
            // submeasurement's type must equal this measurement's type.
            if ((Type != MeasurementTypeTzm.Mixed) && (Type != MeasurementTypeTzm.Direction) && (Type != MeasurementTypeTzm.Direction_External) && (submeasurement.Type != Type))
            {
                return false;
            }
            // Direction and Direction_External measurements accept submeasurements of either of
            // these two types. For example, a Direction measurement takes a Direction_External
            // submeasurement.
            if ((Type == MeasurementTypeTzm.Direction) || (Type == MeasurementTypeTzm.Direction_External))
            {
                if ((submeasurement.Type != MeasurementTypeTzm.Direction) && (submeasurement.Type != MeasurementTypeTzm.Direction_External))
                {
                    return false;
                }
            }
            // The subindex must lie in 1..NumberSubindices; with NumberSubindices 3, subindex 0 or
            // 4 is refused.
            if (submeasurement.Info.Subindex > NumberSubindices || submeasurement.Info.Subindex < 1)
            {
                return false;
            }
            // The collection decides last, and Parent is set only once it has accepted the item.
            if (!_subMeasurements.TryAdd(submeasurement))
            {
                return false;
            }
            submeasurement.Parent = this;
            return true;
        }

        /// <summary>
        /// Gets a submeasurement located within the 
        /// container with specified subindex
        /// </summary>
        /// <param name="subindex">Subindex of submeasurement</param>
        /// <returns>A submeasurement found or null</returns>
        public ISubMeasurementTzm GetSubmeasurement(int subindex)
        {
            // Subindices outside 1..NumberSubindices yield null even when the collection holds
            // such an item, which can happen for None and Mixed measurements since their adds skip
            // the range check.
            if (subindex < 1)
            {
                return null;
            }
            if (subindex > NumberSubindices)
            {
                return null;
            }
            if (_subMeasurements == null)
            {
                return null;
            }
            // Linear search that returns the first item with a matching subindex.
            foreach (ISubMeasurementTzm sub in _subMeasurements)
            {
                if (sub.Info.Subindex == subindex)
                {
                    return sub;
                }
            }
            return null;
        }

        /// <summary>
        /// Gets/sets the information if the measurment info
        /// and submeasurements were read from device
        /// </summary>
        public bool IsInfoSubMeasurementsRead
        {
            get { return _isInfoSubMeasurementsRead; }
            set
            {
                // InfoSubmeasurementsRead fires only on an actual change, both for true-to-false
                // and for false-to-true.
                if (_isInfoSubMeasurementsRead == value)
                {
                    return;
                }
                _isInfoSubMeasurementsRead = value;
                if (_infoSubmeasurementsRead != null)
                {
                    _infoSubmeasurementsRead(this,
                        new DbReadingEventArgs(this));
                }
            }
        }

        /// <summary>
        /// Gets/sets the information if the voice comment was readed
        /// </summary>
        public bool IsVoiceCommentRead
        {
            get { return _isVoiceCommentRead; }
            set
            {
                // The value is always stored, but VoiceCommentRead fires only when true is
                // assigned, and it fires again on each true assignment even if the flag was
                // already set.
                _isVoiceCommentRead = value;
                if (!value)
                {
                    return;
                }
                if (_voiceCommentRead != null)
                {
                    _voiceCommentRead(this,
                        new DbReadingEventArgs(this));
                }
            }
        }

        /// <summary>
        /// Gets/Sets the voice comment sound data
        /// </summary>
        public Stream VoiceCommentSoundData
        {
            get { return _voiceCommentSoundData; }
            set { _voiceCommentSoundData = value; }
        }

        /// <summary>
        /// Changes the index of the measurement
        /// </summary>
        /// <param name="info"></param>
        public void ChangeIndex(IndexInfoTzm info)
        {
            if (!TryChangeIndex(info))
            {
                throw new ArgumentException(LastError);
            }
        }

        /// <summary>
        /// Tries to change the index of the measurement
        /// </summary>
        /// <param name="info"></param>
        public bool TryChangeIndex(IndexInfoTzm info)
        {
            // The info object's index is changed first; each submeasurement then gets the new
            // index while keeping its own subindex. For example, new index 7 and a submeasurement
            // at subindex 2 give IndexInfoTzm(7, 2).
            if (!_measurementInfo.TryChangeIndex(info))
            {
                LastError = _measurementInfo.GetLastError();
                return false;
            }
            if (_subMeasurements.Count == 0)
            {
                return true;
            }
            foreach (ISubMeasurementTzm sub in _subMeasurements)
            {
                var subInternal = sub as ISubMeasurementInternal;
                IndexInfoTzm newInfo = new IndexInfoTzm(info.Index, subInternal.Info.Subindex);
                // A failing submeasurement stops the loop with false and leaves LastError
                // unchanged; the info object and the submeasurements already handled keep the new
                // index.
                if (!subInternal.TryChangeIndex(newInfo))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Checks if object members are equal to corresponding ones
        /// of another object
        /// </summary>
        public bool Equals(IMeasurementInfoTzm other)
        {
            // The argument's own Equals is called with this measurement's info object, so the
            // comparison rules are those of the argument.
            return other.Equals(_measurementInfo);
        }
        #endregion

        #region Public Properties Introduced for SRM3006 in Addition to IMeasurement();
        /// <summary>
        /// Gets/sets the number of submeasurements
        /// </summary>
        public int NumberSubindices
        {
            get { return _measurementInfo.NumberSubindices; }
            set
            {
                // The new value is ignored without error if it is below the number of stored
                // submeasurements or below the highest stored subindex. With submeasurements at
                // subindices 1 and 4 (count 2, highest 4), setting 3 is ignored, while 4 or more
                // is accepted.
                bool tooSmall = _subMeasurements.Count > value;
                bool tooBig = GetMaxAvailableSubIndex() > value;
                if (tooSmall || tooBig)
                {
                    return;
                }
                _measurementInfo.NumberSubindices = value;
                // The collection's capacity follows the accepted value.
                _subMeasurements.SetMaxCapacity(value);
            }
        }

        /// <summary>
        /// Sets number of subindices to 0
        /// </summary>
        public int NumberSubindicesIsZero
        {
            set
            {
                // Bypasses the checks of NumberSubindices and leaves the collection's capacity
                // unchanged.
                _measurementInfo.NumberSubindices = 0;
            }
        }

        /// <summary>
        /// Returns the highest subindex present, or 0 for an empty collection.
        /// </summary>
        private int GetMaxAvailableSubIndex()
        {
            int maxIndex = 0;
            foreach (ISubMeasurementTzm sub in _subMeasurements)
            {
                int currentIndex = sub.Info.Subindex;
                if (currentIndex > maxIndex)
                {
                    maxIndex = currentIndex;
                }
            }
            return maxIndex;
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    // Each submeasurement is looked up by subindex rather than by enumerating the
                    // collection it is removed from. Items outside 1..NumberSubindices are not
                    // reached by this loop.
                    for (int i = NumberSubindices; i >= MinSubindex; i--)
                    {
                        ISubMeasurementTzm sub = GetSubmeasurement(i);
                        if (sub != null)
                        {
                            DeRegisterSubMeasurementEvents(sub);
                            _subMeasurements.RemoveTzm(sub);
                            sub.Dispose();
                        }
                    }
                    _subMeasurements = null;
                    _measurementInfo = null;

                    if (_voiceCommentSoundData != null)
                    {
                        _voiceCommentSoundData.Dispose();   
                    }
                }
            }
            // Set on every call, so a second Dispose does nothing.
            _disposed = true;
        }
        #endregion

        #region Events

        /// <summary>
        /// Read event for submeasurments (if done in device read run)
        /// </summary>
        public event DbPartRead InfoSubmeasurementsRead
        {
            // The events use explicit accessors over private delegate fields so that the property
            // setters and the forwarding handler can raise them.
            add
            {
                _infoSubmeasurementsRead += value;
            }
            remove
            {
                _infoSubmeasurementsRead -= value;
            }
        }

        /// <summary>
        /// Read event for submeasurment basic data
        /// </summary>
        public event DbPartRead SubDataRead
        {
            add
            {
                _subDataRead += value;
            }
            remove
            {
                _subDataRead -= value;
            }
        }

        /// <summary>
        /// Read event for voice comment
        /// </summary>
        public event DbPartRead VoiceCommentRead
        {
            add
            {
                _voiceCommentRead += value;
            }
            remove
            {
                _voiceCommentRead -= value;
            }
        }
        #endregion
    }
}
