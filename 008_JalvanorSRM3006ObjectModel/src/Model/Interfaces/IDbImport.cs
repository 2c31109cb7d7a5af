/*
 * IDatabaseBase variant whose DatabaseType re-declaration hides the inherited property of the same
 * type.
 */
namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
    public interface IDbImport : IDatabaseBase
    {
        DatabaseType DatabaseType { get; }
    }
 }
