/*
 * Bundles a measurement frame, an adorned dataset and an attached-info model into one dataset
 * record. Dataset resolves the underlying data on each read: it takes the header from the frame's
 * info and looks it up in the database's sub-measurements or screenshots, depending on the frame's
 * data type. The copy methods build a new record. They rebuild the frame-info chain, the frame,
 * the evaluation and view-option models and the attached-info model from the source's values. The
 * source's database object is handed to the new adorned dataset as it is.
 */
using System.Collections.Generic;
using Jalvanor.SRM3006.ObjectModel.Model;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
using Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces;
using Jalvanor.SRM3006.ObjectModel.ModelAdornments;
using Jalvanor.SRM3006.ObjectModel.ModelAdornments.Interfaces;
using Jalvanor.SRM3006.ObjectModel.ModelAdornments.Evaluation;
using Jalvanor.SRM3006.ObjectModel.ModelExtensions.Interfaces;
using Jalvanor.SRM3006.ObjectModel.ModelExtensions.AttachedInfo;
using Jalvanor.SRM3006.ObjectModel.ModelAdornments.ViewOptions;

namespace Jalvanor.SRM3006.ObjectModel.ModelAccess
{
    public class DatasetComplete:IDatasetComplete
    {
        /// <summary>
        /// The frame supplies both the data type and the header that Dataset uses as its lookup
        /// key.
        /// </summary>
        IMeasurementFrame _measurementFrame;
        /// <summary>
        /// Besides the evaluation and view options, this holds the database that Dataset searches.
        /// </summary>
        IDatasetAdorned _datasetAdorned;
        IAttachedInfoModel _attachedInfoModel;

        #region Construction

        public DatasetComplete(IMeasurementFrame aMeasurementFrame, IDatasetAdorned aDatasetAdorned, IAttachedInfoModel aAttachedInfoModel)
        {
            _measurementFrame = aMeasurementFrame;
            _datasetAdorned = aDatasetAdorned;
            _attachedInfoModel = aAttachedInfoModel;
        }
        #endregion

        #region Properties

        public IAttachedInfoModel AttachedInfoModel
        {
            get
            {
                return _attachedInfoModel;
            }
            set
            {
                _attachedInfoModel = value;
            }
        }

        public IDatasetAdorned DatasetAdorned
        {
            get
            {
                return _datasetAdorned;
            }
            set
            {
                _datasetAdorned = value;
            }
        }

        public IMeasurementFrame MeasurementFrame
        {
            get
            {
                return _measurementFrame;
            }
            set
            {
                _measurementFrame = value;
            }
        }

        /// <summary>
        /// The lookup runs again on every read, so setting MeasurementFrame or DatasetAdorned
        /// changes what this property returns. It returns null when the header is not present in
        /// the chosen collection.
        /// </summary>
        public IDataset Dataset
        {
            get
            {
                // Only Data and Screenshot frames resolve to a dataset, and every other data type
                // gives null.
                switch (_measurementFrame.MeasurementFrameDataType)
                {
                    case MeasurementFrameDataType.Data:
                        // The key check keeps the indexer below from being reached for a header
                        // that is not stored.
                        if (_datasetAdorned.Database.SubMeasurements.ContainsKey(_measurementFrame.MeasurementFrameInfo.DatasetHeaderLong.DatasetHeader))
                        {
                            return _datasetAdorned.Database.SubMeasurements[_measurementFrame.MeasurementFrameInfo.DatasetHeaderLong.DatasetHeader];
                        }
                        return null;
                    case MeasurementFrameDataType.Screenshot:
                        if(_datasetAdorned.Database.Screenshots.ContainsKey(_measurementFrame.MeasurementFrameInfo.DatasetHeaderLong.DatasetHeader))
                        {
                            // The screenshot collection is read through its
                            // IDictionary<IDatasetHeader, IScreenshot> view to get the
                            // header-keyed indexer.
                            return ((IDictionary<IDatasetHeader, IScreenshot>)_datasetAdorned.Database.Screenshots)[_measurementFrame.MeasurementFrameInfo.DatasetHeaderLong.DatasetHeader];
                        }
                        return null;
                    default:
                        return null;
                }
            }
        }
        #endregion

        #region ICopy
        /// <summary>
        /// Works only from the argument, not from this instance's fields; copy() passes this
        /// instance in. The method reads the source's MeasurementFrame and DatasetAdorned without a
        /// null check, so both must be set.
        /// </summary>
        public IDatasetComplete copy(IDatasetComplete aDatasetCompleteSrc)
        {
            // No new database is built; the copy's adorned dataset receives the source's database
            // object.
            IDatabaseBase    aDatabase = aDatasetCompleteSrc.DatasetAdorned.Database;

            IMeasurementFrameInfo aMeasurementFrameInfoSrc = aDatasetCompleteSrc.MeasurementFrame.MeasurementFrameInfo;
            // The id, long id, device info and frame info are rebuilt from the inside out, because
            // each constructor needs the object built in the line before it.
            IDatasetId aDatasetId = new DatasetId(aMeasurementFrameInfoSrc.DatasetId.Index, aMeasurementFrameInfoSrc.DatasetId.SubIndex);
            IDatasetIdLong aDatasetIdLong = new DatasetIdLong(aDatasetId, aMeasurementFrameInfoSrc.DoubletIndex, aMeasurementFrameInfoSrc.StoredAsPartOfMeasurementSet);
            IDeviceInfo aDeviceInfo = new DeviceInfo(aMeasurementFrameInfoSrc.DeviceInfo.Name, aMeasurementFrameInfoSrc.DeviceInfo.SerialNumber, aMeasurementFrameInfoSrc.DeviceInfo.CalibrationDate, aMeasurementFrameInfoSrc.DeviceInfo.FirmwareVersion);
            IMeasurementFrameInfo aMeasurementFrameInfo =
                new MeasurementFrameInfo(aDatasetIdLong, aMeasurementFrameInfoSrc.MeasurementType, aMeasurementFrameInfoSrc.NumberOfSubindices, aDeviceInfo, aMeasurementFrameInfoSrc.StoringDate, aMeasurementFrameInfoSrc.StoringMode, aMeasurementFrameInfoSrc.VoiceCommentAvailable);
            // The data type, the OK flag and the comments are passed on from the source frame,
            // while the frame info is the rebuilt one.
            IMeasurementFrame aMeasurementFrame = new MeasurementFrame(aDatasetCompleteSrc.MeasurementFrame.MeasurementFrameDataType, aMeasurementFrameInfo, aDatasetCompleteSrc.MeasurementFrame.IsMeasurementFrameOk, aDatasetCompleteSrc.MeasurementFrame.Comments);

            // A missing evaluation model in the source stays null in the copy, and so do a missing
            // view-options model and a missing attached-info model below.
            IEvaluationSetModel aEvaluationSetModel = null;
            if (aDatasetCompleteSrc.DatasetAdorned.EvaluationSetModel != null)
            {
                aEvaluationSetModel = new EvaluationSetModel(aDatasetCompleteSrc.DatasetAdorned.EvaluationSetModel.MarkerSet, aDatasetCompleteSrc.DatasetAdorned.EvaluationSetModel.Integration, aDatasetCompleteSrc.DatasetAdorned.EvaluationSetModel.AdditionalResultSet, aDatasetCompleteSrc.DatasetAdorned.EvaluationSetModel.PeakTableDescriptor, aDatasetCompleteSrc.DatasetAdorned.EvaluationSetModel.PostprocessingDescriptor);
            }

            IViewOptionsModel aViewOptionsModel = null;
            if (aDatasetCompleteSrc.DatasetAdorned.ViewOptionsModel != null)
            {
                aViewOptionsModel = new ViewOptionsModel(
                    aDatasetCompleteSrc.DatasetAdorned.ViewOptionsModel.DisplayUnitLevel, 
                    aDatasetCompleteSrc.DatasetAdorned.ViewOptionsModel.ResultUnitLevel, 
                    aDatasetCompleteSrc.DatasetAdorned.ViewOptionsModel.GraphicalZoom, 
                    aDatasetCompleteSrc.DatasetAdorned.ViewOptionsModel.DataDisplayMode,
                    aDatasetCompleteSrc.DatasetAdorned.ViewOptionsModel.DataDisplayModeOptions,
                    aDatasetCompleteSrc.DatasetAdorned.ViewOptionsModel.TraceAttributes);
            }
            // The adorned dataset is assembled only after both optional models are settled, since
            // it takes them as constructor arguments.
            IDatasetAdorned aDatasetAdorned = new DatasetAdorned(aDatabase, aEvaluationSetModel, aViewOptionsModel);

            IAttachedInfoModel aAttachedInfoModel = null;
            if (aDatasetCompleteSrc.AttachedInfoModel != null)
            {
                aAttachedInfoModel = new AttachedInfoModel(
                    aDatasetCompleteSrc.AttachedInfoModel.Note,
                    aDatasetCompleteSrc.AttachedInfoModel.Location,
                    aDatasetCompleteSrc.AttachedInfoModel.Images);
            }

            IDatasetComplete aDatasetComplete = new DatasetComplete(aMeasurementFrame, aDatasetAdorned, aAttachedInfoModel);

            return aDatasetComplete;
        }
        
        /// <summary>
        /// Copies this instance by running the argument-taking overload on itself.
        /// </summary>
        public IDatasetComplete copy()
        {
            return copy(this);
        }
        #endregion
    }
    
    
}
