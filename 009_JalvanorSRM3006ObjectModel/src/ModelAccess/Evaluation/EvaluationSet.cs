/*
 * Gives access to the evaluation settings of a measurement. Each part of an evaluation set model
 * (markers, integration, additional results, peak table and postprocessing) is wrapped in its own
 * access object, and their change notices are relayed through one Changed event. The model is
 * either passed in or built from a sub-measurement. In both cases the wrappers are created once
 * during construction, so the getters always return the same objects and their subscriptions stay
 * in place.
 */
namespace Jalvanor.SRM3006.ObjectModel.ModelAccess.Evaluation
{
    using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
    using Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces;
    using Jalvanor.SRM3006.ObjectModel.ModelAdornments.Interfaces;
    using System.Runtime.CompilerServices;

    public class EvaluationSet :  IEvaluationSet
    {
        private MarkerSet _markerSet;
        private Integration _integration;
        private AdditionalResultSet _additionalResultSet;
        private PeakTableDescriptor _peakTableDescriptor;
        private PostprocessingDescriptor _postprocessingDescriptor;
        /// <summary>
        /// Source of every wrapper; it must be set before SetInternalChangeEvents runs, because
        /// that method reads each of its parts.
        /// </summary>
        private IEvaluationSetModel _evaluationSetModel;

		public event ModelChangeHandler Changed;

        public EvaluationSet(IEvaluationSetModel aEvaluationSetModel)
        {
            this._evaluationSetModel = aEvaluationSetModel;
            this.SetInternalChangeEvents();
        }

        public EvaluationSet(Jalvanor.SRM3006.ObjectModel.Model.Interfaces.ISubMeasurement aSubMeasurement)
        {
            // The builder supplies an initialized model for the given sub-measurement; after that,
            // the same wiring as in the other constructor runs.
            this._evaluationSetModel = EvaluationSetModelBuilder.GetInitializedEvaluationSetModel(aSubMeasurement);
            this.SetInternalChangeEvents();
        }

        /// <summary>
        /// Wraps each model part and subscribes a handler to that wrapper's notices; each handler
        /// adds a prefix, so a single outer subscriber can tell which part changed.
        /// </summary>
        private void SetInternalChangeEvents()
        {
            this._markerSet = new MarkerSet(this._evaluationSetModel.MarkerSet);
            // Assigned with = rather than +=, so this handler replaces whatever the marker set
            // held; marker changes are relayed under the EvaluationSet. prefix.
            this._markerSet.Changed = new ModelChangeHandler(this.EvaluationSet_Changed);
            this._integration = new Integration(this._evaluationSetModel.Integration);
            this._integration.Changed += new ModelChangeHandler(this.Integration_Changed);
            this._additionalResultSet = new AdditionalResultSet(this._evaluationSetModel.AdditionalResultSet);
            this._additionalResultSet.Changed += new ModelChangeHandler(this.AdditionalResultSet_Changed);
            this._peakTableDescriptor = new PeakTableDescriptor(this._evaluationSetModel.PeakTableDescriptor);
            this._peakTableDescriptor.Changed += new ModelChangeHandler(this.PeakTableDescriptor_Changed);
            this._postprocessingDescriptor = new PostprocessingDescriptor(this._evaluationSetModel.PostprocessingDescriptor);
            this._postprocessingDescriptor.Changed += new ModelChangeHandler(this.PostprocessingDescriptor_Changed);
        }

        private void EvaluationSet_Changed(string aChange)
        {
            // With no subscriber the notice is dropped; otherwise a marker change "A" reaches
            // subscribers as "EvaluationSet.A".
            if (this.Changed != null)
            {
                this.Changed("EvaluationSet." + aChange);
            }
        }

        private void Integration_Changed(string aChange)
        {
            // For example, an integration change "Start" reaches subscribers as
            // "Integration.Start".
            if (this.Changed != null)
            {
                this.Changed("Integration." + aChange);
            }
        }

        private void AdditionalResultSet_Changed(string aChange)
        {
            if (this.Changed != null)
            {
                this.Changed("AdditionalResultSet." + aChange);
            }
        }

        private void PeakTableDescriptor_Changed(string aChange)
        {
            if (this.Changed != null)
            {
                this.Changed("PeakTableDescriptor." + aChange);
            }
        }

        private void PostprocessingDescriptor_Changed(string aChange)
        {
            if (this.Changed != null)
            {
                this.Changed("PostprocessingDescriptor." + aChange);
            }
        }

        /// <summary>
        /// Returns the wrapper built during construction, not the raw model part, so changes made
        /// through it raise Changed.
        /// </summary>
        public IMarkerSet MarkerSet
        {
            get
            {
                return this._markerSet;
            }
        }

        public IIntegration Integration
        {
            get
            {
                return this._integration;
            }
        }

        public IAdditionalResultSet AdditionalResultSet
        {
            get
            {
                return this._additionalResultSet;
            }
        }

        public IPeakTableDescriptor PeakTableDescriptor
        {
            get
            {
                return this._peakTableDescriptor;
            }
        }

        public IPostprocessingDescriptor PostprocessingDescriptor
        {
            get
            {
                return this._postprocessingDescriptor;
            }
        }
    }
}
