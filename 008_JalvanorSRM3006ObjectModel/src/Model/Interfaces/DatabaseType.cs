using System;

namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
    [Serializable]
    public enum DatabaseType
    {
        /// <summary>
        /// The members have no explicit values, so reordering them changes their stored numbers.
        /// </summary>
        DeviceMemory,   // device memory
        Database,       // database
        DbImport,       // IMPORT database
        DbPaste,        // PASTE database
        None,           // no database (empty model)
        FromFile        // database opened from a file
    }
}
