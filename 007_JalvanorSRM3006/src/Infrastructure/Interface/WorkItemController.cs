using Microsoft.Practices.CompositeUI;

namespace Jalvanor.SRM3006.Infrastructure.Interface
{
    /// <summary>
    /// Base of the module controllers. The controller lives in its own WorkItem (see
    /// <see cref="ControlledWorkItem{TController}"/>), which is injected, and adds its views there.
    /// </summary>
    public class WorkItemController
    {
        #region Fields

        private WorkItem _workItem;

        #endregion

        #region Properties

        /// <summary>
        /// The WorkItem the controller runs in.
        /// </summary>
        [ServiceDependency]
        public WorkItem WorkItem
        {
            get { return _workItem; }
            set { _workItem = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Starts the controller; the module calls it once after the WorkItem is added.
        /// </summary>
        public virtual void Run()
        {
        }

        /// <summary>
        /// Builds a new view as a smart part of the WorkItem and shows it in the named workspace.
        /// </summary>
        /// <typeparam name="TView">The view type.</typeparam>
        /// <param name="workspaceName">The name of the workspace (looked up in this WorkItem and its parents).</param>
        /// <returns>The view shown.</returns>
        protected TView ShowViewInWorkspace<TView>(string workspaceName)
        {
            TView view = _workItem.SmartParts.AddNew<TView>();
            _workItem.Workspaces[workspaceName].Show(view);
            return view;
        }

        #endregion
    }
}
