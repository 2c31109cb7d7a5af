    
namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
    /// <summary>
    /// Responsible for the storage and reading of data in a binary stream
    /// </summary>
    /// The binary stream is the image used for persistency, e.g. storing simulation containers
    public interface IDataset
    {
        /// <summary>
        /// Tells wether the model can operate within the given DatasetDataVersion,
        /// i.e. all maintained members can be loaded and saved.
        /// 
        /// If two versions are different, although their major version number is the same, a model
        /// may or may not be able to operate on these versions.
        /// This property is intended to determine whether or not an operation such as exchange of
        /// datasets or simliar is basically possible.
        /// 
        /// - true: the provided data are acceptable, i.e. all members can be loaded and saved
        /// - false: (some of the) the provided data cannot be exchanged.
        /// </summary>
        bool IsDatasetDataValid { get; }

        /// <summary>
        /// Getter, to return the model's instance of version identification
        /// </summary>
        IVersionId VersionID { get; }

        /// <summary>
        /// Getter, to return the class specific measurement header
        /// </summary>
        IDatasetHeader DatasetHeader { get; }

        /// <summary>
        /// Getter, to return the class specific measurement data
        /// </summary>
        IDatasetInfo DatasetInfo { get; }

    }
}
