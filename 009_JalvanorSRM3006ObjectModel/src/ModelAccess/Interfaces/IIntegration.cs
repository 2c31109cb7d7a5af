using Jalvanor.SRM3006.ObjectModel.ModelAdornments.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces
{
    /// <summary>
    /// Access to the integration of an evaluation set; reports changes.
    /// </summary>
    public interface IIntegration : IIntegrationModel
    {
        /// <summary>
        /// Raised with the name of the value that changed.
        /// </summary>
        event ModelChangeHandler Changed;
    }
}
