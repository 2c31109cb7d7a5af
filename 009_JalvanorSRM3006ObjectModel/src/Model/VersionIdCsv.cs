/*
 * Serializable, stateless implementation of the CSV version-id interface, exposing a VersionId
 * property and holding no fields.
 */
using Jalvanor.SRM3006.ObjectModel.ModelCsv.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Model
{
    [System.Serializable]
    public class VersionIdCsv : IVersionIdCsv
    {
        public IVersionId VersionId 
        { 
            get { return null; } 
        }
    }
}
