namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna.Interfaces
{
    /// <summary>
    /// Represents a collection that contains <see cref="IAntenna"/> objects, each with a unique long name.
    /// </summary>
    public interface IAntennaCollection : Common.Interfaces.IItemLongNameBaseCollection<IAntenna>, Common.Interfaces.ITryParsePattern
    {
    }
}
