namespace Jalvanor.SRM3006.Configuration.Views
{
    /// <summary>
    /// Implemented by views that react to the shared toolbar. Register and deregister should come
    /// in pairs so that each view's handlers are attached only once.
    /// </summary>
    public interface IRegisterToolbarEvents
    {
        /// <summary>
        /// Registers the toolbar events.
        /// </summary>
        void RegisterToolbarEvents();
        /// <summary>
        /// Deregisters the toolbar events.
        /// </summary>
        void DeRegisterToolbarEvents();
    }
}
