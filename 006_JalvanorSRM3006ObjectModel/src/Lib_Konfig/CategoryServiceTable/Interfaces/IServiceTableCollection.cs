namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryServiceTable.Interfaces
{
    /// <summary>
    /// Represents a collection that contains <see cref="IServiceTable"/> objects, each with a unique long name.
    /// </summary>
    public interface IServiceTableCollection : Common.Interfaces.IItemLongNameBaseCollection<IServiceTable>, Common.Interfaces.ITryParsePattern
    {
    }
}
