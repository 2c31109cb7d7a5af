/*
 * IDatabaseBase specialization whose DatabaseType declaration hides the identical one inherited
 * from IDatabaseBase.
 */
namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
    public interface IDatabase : IDatabaseBase
    {
        DatabaseType DatabaseType { get; }
    }
 }
