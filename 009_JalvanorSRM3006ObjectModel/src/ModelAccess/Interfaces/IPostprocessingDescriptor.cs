using Jalvanor.SRM3006.ObjectModel.ModelAdornments.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces
{
    /// <summary>
    /// Access to the postprocessing settings of an evaluation set; reports changes.
    /// </summary>
    public interface IPostprocessingDescriptor : IPostprocessingDescriptorModel
    {
        /// <summary>
        /// Raised with the name of the value that changed.
        /// </summary>
        event ModelChangeHandler Changed;
    }
}
