namespace Jalvanor.SRM3006.Configuration
{
    /// <summary>
    /// View that hosts the data view options views in its own workspace.
    /// </summary>
    public interface IDataViewOptionsMainView
    {
    }
}
