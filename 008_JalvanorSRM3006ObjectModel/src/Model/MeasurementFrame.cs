/*
 * Describes one stored measurement frame: whether it holds data or a screenshot, an info object
 * (dataset id, measurement type, subindex count, device, storing mode and date, doublet index, set
 * membership, voice comment flag), an OK flag and its comments. Constructors build this from ready
 * parts, from a read screenshot or sub-measurement via its dataset header, or from Tzm source
 * objects, for which device info is made up from the serial number. copy and copyWithOverrides
 * produce new frames, and both equality methods compare kind and info only.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Screenshots.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Model
{
    [Serializable]
    public class MeasurementFrame : IMeasurementFrame
    {
        private readonly IComments _comments;
        /// <summary>
        /// Protected and readonly: derived classes can read the frame kind, and it is fixed at
        /// construction.
        /// </summary>
        protected readonly MeasurementFrameDataType _measurementDataType;
        private readonly IMeasurementFrameInfo _measurementFrameInfo;
        /// <summary>
        /// Marked NonSerialized, so a deserialized frame comes back with this flag false whatever
        /// it held before; it is the only field with a setter.
        /// </summary>
        [NonSerialized] private bool _isMeasurementFrameOk;

        /// <summary>
        /// Stores the given parts as they are, with no null checks; copy and copyWithOverrides
        /// build their results through this constructor.
        /// </summary>
        public MeasurementFrame(MeasurementFrameDataType aMeasurementDataType, IMeasurementFrameInfo aMeasurementFrameInfo,
                                bool aIsMeasurementFrameOk, IComments aComments)
        {
            _comments = aComments;
            _isMeasurementFrameOk = aIsMeasurementFrameOk;
            _measurementDataType = aMeasurementDataType;
            _measurementFrameInfo = aMeasurementFrameInfo;
        }

        /// <summary>
        /// Builds a screenshot frame from a screenshot's dataset header, copying each header field
        /// into a new info object and adding the caller's doublet index and set flag. The header's
        /// DatasetId is cast to IDatasetId, which throws InvalidCastException for any other type.
        /// Comments are rebuilt into a new Comments object from the given text and voice comment.
        /// </summary>
        public MeasurementFrame(bool aIsMeasurementFrameOk, IScreenshot aScreenshot, int aDoubletIndex,
                                bool aStoredAsPartOfMeasurementSetAsBool, IComments aComments)
        {
            _comments = new Comments(aComments.Comment, aComments.VoiceComment);
            _isMeasurementFrameOk = aIsMeasurementFrameOk;
            _measurementDataType = MeasurementFrameDataType.Screenshot;
            _measurementFrameInfo = new MeasurementFrameInfo((IDatasetId)aScreenshot.DatasetHeader.DatasetId,
                                                             aScreenshot.DatasetHeader.MeasurementType,
                                                             aScreenshot.DatasetHeader.NumberOfSubindices,
                                                             aScreenshot.DatasetHeader.DeviceInfo,
                                                             aScreenshot.DatasetHeader.StoringMode,
                                                             aScreenshot.DatasetHeader.StoringDate,
                                                             aDoubletIndex, aStoredAsPartOfMeasurementSetAsBool,
                                                             aScreenshot.DatasetHeader.VoiceCommentAvailable);
        }

        /// <summary>
        /// Works like the screenshot overload above, but tags the frame as Data and reads the
        /// header of a sub-measurement.
        /// </summary>
        public MeasurementFrame(bool aIsMeasurementFrameOk, ISubMeasurement aSubMeasurement, int aDoubletIndex,
                                bool aStoredAsPartOfMeasurementSetAsBool, IComments aComments)
        {
            _comments = new Comments(aComments.Comment, aComments.VoiceComment);
            _isMeasurementFrameOk = aIsMeasurementFrameOk;
            _measurementDataType = MeasurementFrameDataType.Data;
            _measurementFrameInfo = new MeasurementFrameInfo((IDatasetId)aSubMeasurement.DatasetHeader.DatasetId,
                                                             aSubMeasurement.DatasetHeader.MeasurementType,
                                                             aSubMeasurement.DatasetHeader.NumberOfSubindices,
                                                             aSubMeasurement.DatasetHeader.DeviceInfo,
                                                             aSubMeasurement.DatasetHeader.StoringMode,
                                                             aSubMeasurement.DatasetHeader.StoringDate,
                                                             aDoubletIndex, aStoredAsPartOfMeasurementSetAsBool,
                                                             aSubMeasurement.DatasetHeader.VoiceCommentAvailable);
        }

        /// <summary>
        /// Builds a data frame from a Tzm measurement. Device info carries the common device name,
        /// the measurement's serial number, a default DateTime and a placeholder text; no other
        /// device details are read from the measurement. The id, type and storing mode come from
        /// conversion calls on the source's Info, Type and StoringMode members.
        /// </summary>
        public MeasurementFrame(IMeasurementNewTzm aMeasurementNewTzm, int aDoubletIndex,
                                bool aStoredAsPartOfMeasurementSetAsBool)
        {
            _comments = new Comments(aMeasurementNewTzm.Comment,
                                     aMeasurementNewTzm.VoiceCommentSoundData);
            _isMeasurementFrameOk = aMeasurementNewTzm.IsMeasurementFrameOk;
            _measurementDataType = MeasurementFrameDataType.Data;
            IDeviceInfo deviceInfo = null;

            deviceInfo = new DeviceInfo(CommonStrings.DeviceName,
                                        aMeasurementNewTzm.DeviceSerialNumber,
                                        new DateTime(),
                                        "No info available");

            _measurementFrameInfo = new MeasurementFrameInfo(aMeasurementNewTzm.Info.GetDataSetID(),
                                                             aMeasurementNewTzm.Type.GetMeasurementType(),
                                                             aMeasurementNewTzm.NumberSubindices, deviceInfo,
                                                             aMeasurementNewTzm.StoringMode.GetStoringMode(),
                                                             aMeasurementNewTzm.StoringDate,
                                                             aDoubletIndex, aStoredAsPartOfMeasurementSetAsBool,
                                                             aMeasurementNewTzm.VoiceCommentAvailable);
        }

        /// <summary>
        /// Screenshot counterpart of the previous constructor, with the same device info and the
        /// frame kind set to Screenshot.
        /// </summary>
        public MeasurementFrame(IMeasurementNewScreenshotTzm aMeasurementScreenshotTzm, int aDoubletIndex,
                                bool aStoredAsPartOfMeasurementSetAsBool)
        {
            _comments =
                new Comments(aMeasurementScreenshotTzm.Comment,
                             aMeasurementScreenshotTzm.VoiceCommentSoundData);
            _isMeasurementFrameOk = aMeasurementScreenshotTzm.IsMeasurementFrameOk;
            _measurementDataType = MeasurementFrameDataType.Screenshot;
            IDeviceInfo deviceInfo = null;
            deviceInfo = new DeviceInfo(CommonStrings.DeviceName,
                                        aMeasurementScreenshotTzm.DeviceSerialNumber,
                                        new DateTime(),
                                        "No info available");
            _measurementFrameInfo = new MeasurementFrameInfo(aMeasurementScreenshotTzm.Info.GetDataSetID(),
                                                             aMeasurementScreenshotTzm.Type.GetMeasurementType(),
                                                             aMeasurementScreenshotTzm.NumberSubindices, deviceInfo,
                                                             aMeasurementScreenshotTzm.StoringMode.
                                                                 GetStoringMode(),
                                                             aMeasurementScreenshotTzm.StoringDate,
                                                             aDoubletIndex, aStoredAsPartOfMeasurementSetAsBool,
                                                             aMeasurementScreenshotTzm.VoiceCommentAvailable);
        }

        /// <summary>
        /// Builds a data frame from a Tzm sub-measurement. The subindex count is fixed at 0, the
        /// comments carry only the text with a null voice comment, and the OK flag comes from the
        /// sub-measurement itself.
        /// </summary>
        public MeasurementFrame(ISubMeasurementTzm aSubMeasurementTzm, int aDoubletIndex,
                                bool aStoredAsPartOfMeasurementSetAsBool)
        {
            _comments = new Comments(aSubMeasurementTzm.Comment, null);
            _isMeasurementFrameOk = aSubMeasurementTzm.IsMeasurementFrameOk;
            _measurementDataType = MeasurementFrameDataType.Data;
            var nrOfSubIndices = 0;
            IDeviceInfo deviceInfo = null;

            deviceInfo = new DeviceInfo(CommonStrings.DeviceName,
                                        aSubMeasurementTzm.DeviceSerialNumber,
                                        new DateTime(),
                                        "No info available");

            _measurementFrameInfo = new MeasurementFrameInfo(aSubMeasurementTzm.Info.GetDataSetID(),
                                                             aSubMeasurementTzm.Type.GetMeasurementType(),
                                                             nrOfSubIndices, deviceInfo,
                                                             aSubMeasurementTzm.StoringMode.GetStoringMode(),
                                                             aSubMeasurementTzm.StoringDate,
                                                             aDoubletIndex, aStoredAsPartOfMeasurementSetAsBool,
                                                             aSubMeasurementTzm.VoiceCommentAvailable);
        }

        /// <summary>
        /// Screenshot sub-measurement variant with the same 0 subindex count and no voice comment.
        /// The OK flag is read from the parent returned by GetParentMeasurement, so a null parent
        /// throws NullReferenceException.
        /// </summary>
        public MeasurementFrame(ISubMeasurementScreenshotTzm aScreenshotTzm, int aDoubletIndex,
                                bool aStoredAsPartOfMeasurementSetAsBool)
        {
            _comments = new Comments(aScreenshotTzm.Comment, null);
            _isMeasurementFrameOk = aScreenshotTzm.GetParentMeasurement().IsMeasurementFrameOk;
            _measurementDataType = MeasurementFrameDataType.Screenshot;
            var nrOfSubIndices = 0;
            IDeviceInfo deviceInfo = null;
            deviceInfo = new DeviceInfo(CommonStrings.DeviceName,
                                        aScreenshotTzm.DeviceSerialNumber,
                                        new DateTime(),
                                        "No info available");
            _measurementFrameInfo = new MeasurementFrameInfo(aScreenshotTzm.Info.GetDataSetID(),
                                                             aScreenshotTzm.Type.GetMeasurementType(),
                                                             nrOfSubIndices, deviceInfo,
                                                             aScreenshotTzm.StoringMode.GetStoringMode(),
                                                             aScreenshotTzm.StoringDate,
                                                             aDoubletIndex, aStoredAsPartOfMeasurementSetAsBool,
                                                             aScreenshotTzm.VoiceCommentAvailable);
        }

        #region IMeasurementFrame Members

        /// <summary>
        /// Reads the text straight from the stored comments; a frame built through the first
        /// constructor with null comments throws here.
        /// </summary>
        public string Comment
        {
            get { return _comments.Comment; }
        }

        public IComments Comments
        {
            get { return _comments; }
        }

        /// <summary>
        /// Comes from the info object; copyWithOverrides rebuilds info from this id's short
        /// DatasetId plus new doublet and set values.
        /// </summary>
        public IDatasetIdLong DatasetIdLong
        {
            get { return _measurementFrameInfo.DatasetIdLong; }
        }

        /// <summary>
        /// The only mutable state of the frame. Changing it affects this frame alone, because
        /// copies take the bool's value at copy time.
        /// </summary>
        public bool IsMeasurementFrameOk
        {
            get { return _isMeasurementFrameOk; }
            set { _isMeasurementFrameOk = value; }
        }

        public MeasurementFrameDataType MeasurementFrameDataType
        {
            get { return _measurementDataType; }
        }

        public IMeasurementFrameInfo MeasurementFrameInfo
        {
            get { return _measurementFrameInfo; }
        }

        /// <summary>
        /// Returns a new frame of the same kind and OK flag, with info and comments produced by
        /// their own copy methods.
        /// </summary>
        public IMeasurementFrame copy()
        {
            IMeasurementFrame aMeasurementFrame;
            aMeasurementFrame = new MeasurementFrame(_measurementDataType, _measurementFrameInfo.copy(),
                                                     _isMeasurementFrameOk, _comments.copy());
            return aMeasurementFrame;
        }

        /// <summary>
        /// Rebuilds the info from this frame's values but with the given set flag and doublet
        /// index, taking the dataset id as the short id from DatasetIdLong. The same Comments
        /// object is handed to the new frame, so both frames share it, whereas copy calls
        /// _comments.copy().
        /// </summary>
        public IMeasurementFrame copyWithOverrides(bool aStoredAsPartOfMeasurementSet, int aDoubletIndex)
        {
            IMeasurementFrameInfo aMeasurementFrameInfo;
            aMeasurementFrameInfo = new MeasurementFrameInfo(DatasetIdLong.DatasetId,
                                                             MeasurementFrameInfo.MeasurementType,
                                                             MeasurementFrameInfo.NumberOfSubindices,
                                                             MeasurementFrameInfo.DeviceInfo,
                                                             MeasurementFrameInfo.StoringMode,
                                                             MeasurementFrameInfo.StoringDate,
                                                             aDoubletIndex,
                                                             aStoredAsPartOfMeasurementSet,
                                                             MeasurementFrameInfo.VoiceCommentAvailable);
            IMeasurementFrame aMeasurementFrame;
            aMeasurementFrame = new MeasurementFrame(MeasurementFrameDataType, aMeasurementFrameInfo,
                                                     IsMeasurementFrameOk,
                                                     Comments);

            return aMeasurementFrame;
        }

        /// <summary>
        /// Two frames are equal when kind and info match. Comments and the OK flag are not
        /// compared, and a null other returns false.
        /// </summary>
        public bool Equals(IMeasurementFrame other)
        {
            if (other == null)
                return false;

            if (other.MeasurementFrameDataType != MeasurementFrameDataType)
                return false;

            if (!other.MeasurementFrameInfo.Equals(MeasurementFrameInfo))
                return false;

            return true;
        }

        /// <summary>
        /// Same steps as Equals, but the info comparison goes through EqualsEssentially instead of
        /// Equals.
        /// </summary>
        public bool EqualsEssentially(IMeasurementFrame other)
        {
            if (other == null)
                return false;

            if (other.MeasurementFrameDataType != MeasurementFrameDataType)
                return false;

            if (!other.MeasurementFrameInfo.EqualsEssentially(MeasurementFrameInfo))
                return false;

            return true;
        }

        #endregion
    }
}
