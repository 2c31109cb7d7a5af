namespace Jalvanor.SRM3006.Configuration.Views
{
    /// <summary>
    /// View that hosts the graph views in its own workspace.
    /// </summary>
    public interface IDisplayGraphMainView
    {
    }
}
