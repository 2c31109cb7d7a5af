using Jalvanor.SRM3006.ObjectModel.ModelExtensions.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces
{
    /// <summary>
    /// Access to the location attached to a measurement; reports changes.
    /// </summary>
    public interface ILocationDescription : ILocationDescriptionModel
    {
        /// <summary>
        /// Raised with the name of the value that changed.
        /// </summary>
        event ModelChangeHandler Changed;
    }
}
