/*
 * Groups the five parts of a dataset's evaluation (markers, integration, additional result, peak
 * table and postprocessing) into one serializable object. The parts are fixed at construction:
 * either freshly made with defaults or handed in by the caller. The getters return those same
 * instances, so callers change settings by editing the parts rather than swapping them.
 * Serializing this object also serializes each part, so every part type must be serializable too.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.ModelAdornments.Evaluation;
using Jalvanor.SRM3006.ObjectModel.ModelAdornments.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAdornments
{
    /// <summary>
    /// Evaluation settings of a dataset: markers, integration, additional result, peak table and
    /// postprocessing.
    /// </summary>
    [Serializable]
    public class EvaluationSetModel : IEvaluationSetModel
    {
        #region private fields

        /// <summary>
        /// Readonly, so a part can't be swapped after construction; only its contents can change.
        /// </summary>
        private readonly IMarkerSetModel _markerSet;
        private readonly IIntegrationModel _integration;
        private readonly IAdditionalResultSetModel _additionalResultSet;
        private readonly IPeakTableDescriptorModel _peakTableDescriptor;
        private readonly IPostprocessingDescriptorModel _postprocessingDescriptor;

        #endregion


        #region constructor

        /// <summary>
        /// Every part starts with its own defaults.
        /// </summary>
        public EvaluationSetModel()
        {
            // Each call builds new part objects, so two default sets share nothing.
            _markerSet = new MarkerSetModel();
            _integration = new IntegrationModel();
            _additionalResultSet = new AdditionalResultSetModel();
            _peakTableDescriptor = new PeakTableDescriptorModel();
            _postprocessingDescriptor = new PostprocessingDescriptorModel();
        }

        /// <summary>
        /// The parts are kept by reference, not copied.
        /// </summary>
        public EvaluationSetModel(IMarkerSetModel aMarkerSet, IIntegrationModel aIntegration, IAdditionalResultSetModel aAdditionalResultSet,
            IPeakTableDescriptorModel aPeakTableDescriptor, IPostprocessingDescriptorModel aPostprocessingDescriptor)
        {
            // No null checks here: a null part is stored and later returned as null by its getter.
            _markerSet = aMarkerSet;
            _integration = aIntegration;
            _additionalResultSet = aAdditionalResultSet;
            _peakTableDescriptor = aPeakTableDescriptor;
            _postprocessingDescriptor = aPostprocessingDescriptor;
        }

        #endregion


        #region IEvaluationSetModel Members

        /// <summary>
        /// Returns the stored instance itself, so an edit through it is seen by every holder of
        /// this set.
        /// </summary>
        public IMarkerSetModel MarkerSet
        {
            get { return _markerSet; }
        }

        public IIntegrationModel Integration
        {
            get { return _integration; }
        }

        public IAdditionalResultSetModel AdditionalResultSet
        {
            get { return _additionalResultSet; }
        }

        public IPeakTableDescriptorModel PeakTableDescriptor
        {
            get { return _peakTableDescriptor; }
        }

        public IPostprocessingDescriptorModel PostprocessingDescriptor
        {
            get { return _postprocessingDescriptor; }
        }

        #endregion
    }
}
