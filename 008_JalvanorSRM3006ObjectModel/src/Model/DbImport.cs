/*
 * A database model whose only addition to DatabaseBase is fixing its type to DbImport.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Model
{
    [Serializable]
    public class DbImport : DatabaseBase, IDbImport
    {
        public DbImport()
            : base( DatabaseType.DbImport )
        {
        }
    }
}
