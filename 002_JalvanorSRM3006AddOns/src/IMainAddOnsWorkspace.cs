namespace Jalvanor.SRM3006.AddOns
{
    /// <summary>
    /// Contract the add-ons workspace view offers to its presenter; the presenter asks nothing of
    /// it yet.
    /// </summary>
    public interface IMainAddOnsWorkspace
    {
    }
}
