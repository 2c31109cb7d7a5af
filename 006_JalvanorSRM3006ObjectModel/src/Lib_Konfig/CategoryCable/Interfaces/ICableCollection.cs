namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryCable.Interfaces
{
    /// <summary>
    /// Represents a collection that contains <see cref="ICable"/> objects, each with a unique long name.
    /// </summary>
    public interface ICableCollection : Common.Interfaces.IItemLongNameBaseCollection<ICable>, Common.Interfaces.ITryParsePattern
    {
    }
}
