using Microsoft.Practices.CompositeUI;

namespace Jalvanor.SRM3006.Infrastructure.Interface
{
    /// <summary>
    /// A WorkItem that builds its controller when it is added to its parent. Running the controller
    /// is left to the caller (<c>Controller.Run()</c>).
    /// </summary>
    /// <typeparam name="TController">The controller type.</typeparam>
    public class ControlledWorkItem<TController> : WorkItem
    {
        #region Fields

        private TController _controller;

        #endregion

        #region Properties

        /// <summary>
        /// The controller, built in this WorkItem.
        /// </summary>
        public TController Controller
        {
            get { return _controller; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Builds the controller as an item of this WorkItem, so its injections, event
        /// subscriptions and command handlers are wired here.
        /// </summary>
        protected override void OnInitialized()
        {
            base.OnInitialized();
            _controller = Items.AddNew<TController>();
        }

        #endregion
    }
}
