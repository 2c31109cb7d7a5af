namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryExternalDevice.Interfaces
{
    /// <summary>
    /// Represents a collection that contains <see cref="IExternalDevice"/> objects, each with a unique long name.
    /// </summary>
    public interface IExternalDeviceCollection : Common.Interfaces.IItemLongNameBaseCollection<IExternalDevice>, Common.Interfaces.ITryParsePattern
    {
    }
}
