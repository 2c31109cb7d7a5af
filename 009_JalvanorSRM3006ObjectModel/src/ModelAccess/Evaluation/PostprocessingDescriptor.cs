/*
 * Wraps a postprocessing-descriptor model and raises Changed with the names of the fields that
 * actually changed. SetValues and Reset compare the model's state with the new state and build a
 * comma-separated list of changed field names. They drop the trailing comma and raise the event
 * only when the list is non-empty. The getters read straight from the wrapped model.
 */
using System.Xml.Serialization;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
using Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces;
using Jalvanor.SRM3006.ObjectModel.ModelAdornments.Evaluation;
using Jalvanor.SRM3006.ObjectModel.ModelAdornments.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAccess.Evaluation
{
    public class PostprocessingDescriptor : IPostprocessingDescriptor, IPostprocessingDescriptorModel
    {
        private IPostprocessingDescriptorModel _postprocessingDescriptorModel;

        public event ModelChangeHandler Changed;

        public PostprocessingDescriptor(IPostprocessingDescriptorModel aPostprocessingDescriptorModel)
        {
            _postprocessingDescriptorModel = aPostprocessingDescriptorModel;
        }

        public void SetValues(bool aIsOnExptrapolation, float aExtrapolationFactor)
        {
            // Each differing field appends its name and a comma. If both differ, the event
            // receives "IsOnExptrapolation,ExtrapolationFactor" after the last comma is removed.
            string aChange = string.Empty;
            if (_postprocessingDescriptorModel.IsOnExptrapolation != aIsOnExptrapolation)
            {
                aChange += "IsOnExptrapolation,";
            }
            if (_postprocessingDescriptorModel.ExtrapolationFactor != aExtrapolationFactor)
            {
                aChange += "ExtrapolationFactor,";
            }

            // When both values already match, the model is left untouched and no event fires.
            if (aChange.Length > 0)
            {
                _postprocessingDescriptorModel.SetValues(aIsOnExptrapolation, aExtrapolationFactor);
                if (Changed != null)
                {
                    Changed(aChange.Remove(aChange.Length - 1));
                }
            }
        }

        /// <summary>
        /// The model's Reset always runs, but Changed fires only if the flag was on or the factor
        /// moved.
        /// </summary>
        public void Reset()
        {
            string aChange = string.Empty;
            // The flag is reported as changed only when it was true before the reset.
            if (_postprocessingDescriptorModel.IsOnExptrapolation != false)
            {
                aChange += "IsOnExptrapolation,";
            }
            // The factor is saved before the reset and compared afterwards, because its reset
            // value is not known here.
            float temp = _postprocessingDescriptorModel.ExtrapolationFactor;

            _postprocessingDescriptorModel.Reset();

            if (_postprocessingDescriptorModel.ExtrapolationFactor != temp)
            {
                aChange += "ExtrapolationFactor,";
            }

            if (aChange.Length > 0 && Changed != null)
            {
                Changed(aChange.Remove(aChange.Length - 1));
            }
        }

        public bool IsOnExptrapolation 
        { 
            get 
            {
                return _postprocessingDescriptorModel.IsOnExptrapolation;
            }
        }
        
        public float ExtrapolationFactor 
        {
            get
            {
                return _postprocessingDescriptorModel.ExtrapolationFactor; 
            }
        }
        
        public float ExtrapolationFactorPostprocessing 
        { 
            get 
            {
                return _postprocessingDescriptorModel.ExtrapolationFactorPostprocessing; 
            }
        }

        public void SetValuesDevice(bool aIsOnExptrapolation, float aExtrapolationFactor)
        {
        }
    }
}
