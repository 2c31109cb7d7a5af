using System;
using System.Collections.Generic;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.SmartParts;

namespace Jalvanor.SRM3006.Infrastructure.Interface
{
    /// <summary>
    /// Base of the presenters. The view builds its presenter through [CreateNew] and hands itself
    /// over through <see cref="View"/>; the WorkItem is injected.
    /// </summary>
    /// <typeparam name="TView">The view interface.</typeparam>
    public abstract class Presenter<TView> : IDisposable
    {
        #region Fields

        private TView _view;
        private WorkItem _workItem;
        private bool _isActive;

        #endregion

        #region Properties

        /// <summary>
        /// The view the presenter serves.
        /// </summary>
        public TView View
        {
            get { return _view; }
            set { _view = value; }
        }

        /// <summary>
        /// The WorkItem the presenter was built in.
        /// </summary>
        [ServiceDependency]
        public WorkItem WorkItem
        {
            get { return _workItem; }
            set { _workItem = value; }
        }

        /// <summary>
        /// Whether the presenter's view is the active one of its kind; the presenters set and read
        /// it themselves.
        /// </summary>
        public bool IsActive
        {
            get { return _isActive; }
            set { _isActive = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Called by the view once it is loaded.
        /// </summary>
        public virtual void OnViewReady()
        {
        }

        /// <summary>
        /// Closes the view in the workspace that shows it (of this WorkItem or a parent).
        /// </summary>
        protected void CloseView()
        {
            for (WorkItem workItem = _workItem; workItem != null; workItem = workItem.Parent)
            {
                foreach (KeyValuePair<string, IWorkspace> workspace in workItem.Workspaces)
                {
                    if (workspace.Value.SmartParts.Contains(_view))
                    {
                        workspace.Value.Close(_view);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Removes the presenter from its WorkItem, which ends its event subscriptions.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Removes the presenter from its WorkItem when disposing.
        /// </summary>
        /// <param name="disposing">True when called from <see cref="Dispose()"/>.</param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing && _workItem != null)
            {
                _workItem.Items.Remove(this);
            }
        }

        #endregion
    }
}
