using System;

namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
    /// <summary>
    /// internal version number of model classes (dataset)
    /// </summary>
    [Serializable]
    public static class DatasetVersion
    {
        /// <summary>
        /// Index, SubIndex and SubSubIndex together form the model dataset version, 1.1.0 here.
        /// </summary>
        public const int Index = 1;
        public const int SubIndex = 1;
        public const int SubSubIndex = 0;
    }
}
