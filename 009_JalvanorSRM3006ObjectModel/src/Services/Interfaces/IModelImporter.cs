using System.IO;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Model.Persistency.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Services.Interfaces
{
    /// <summary>
    /// Provides methods to convert a file into a IDatabaseIdxRow persistent object model along with its dependent data inside a IDataset.
    /// </summary>
    public interface IModelImporter
    {
        /// <summary>
        /// Converts the file into a IDatabaseIdxRow persistency object model along with its dependent data inside a IDataSet.
        /// </summary>
        /// <param name="aFileToImport">The data file to convert.</param>
        /// <param name="aDataset">The newly created dataset.</param>
        /// <returns>The newly created IDatabaseIdxRow object.</returns>
        IDatabaseIdxRow Parse(string aFileToImport, out IDataset aDataset);

        /// <summary>
        /// Returns the VoiceComment file content of the IDatabasIdxRow or null if the dataset does not contain a VoiceComment file.
        /// </summary>
        /// <param name="aDatabaseIdxRow">Represents the index row to get the VoiceComment from.</param>
        /// <returns>Content of the VoiceComment file or null if the dataset does not contain a VoiceComment file.</returns>
        Stream GetVoiceComment(IDatabaseIdxRow aDatabaseIdxRow);
    }
}
