namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryStandard.Interfaces
{
    /// <summary>
    /// Represents a collection that contains <see cref="IStandard"/> objects, each with a unique long name.
    /// </summary>
    public interface IStandardCollection : Common.Interfaces.IItemLongNameBaseCollection<IStandard>, Common.Interfaces.ITryParsePattern
    {
    }
}
