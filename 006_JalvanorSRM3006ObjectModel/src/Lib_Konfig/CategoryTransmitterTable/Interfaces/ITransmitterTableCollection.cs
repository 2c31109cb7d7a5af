namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryTransmitterTable.Interfaces
{
    /// <summary>
    /// Represents a collection that contains <see cref="ITransmitterTable"/> objects, each with a unique long name.
    /// </summary>
    public interface ITransmitterTableCollection : Common.Interfaces.IItemLongNameBaseCollection<ITransmitterTable>, Common.Interfaces.ITryParsePattern
    {
    }
}
