namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces
{
    /// <summary>
    /// The library: the store of all items the user keeps on the PC, as opposed to the
    /// configuration that is transferred to the device. Everything it offers comes from
    /// ILibraryBase (items, Filename, IsDirty and ResetDirtyFlag).
    /// </summary>
    public interface ILibrary : ILibraryBase
    {
    }
}
