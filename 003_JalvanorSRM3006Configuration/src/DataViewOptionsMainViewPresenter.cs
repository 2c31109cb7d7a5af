using System;
using Microsoft.Practices.CompositeUI.EventBroker;
using Jalvanor.SRM3006.Infrastructure.Interface;
using Jalvanor.SRM3006.ObjectModel;
using Jalvanor.SRM3006.Configuration.ViewHelper;

namespace Jalvanor.SRM3006.Configuration
{
    /// <summary>
    /// Presenter for IDataViewOptions Dialog 
    /// </summary>
    public class DataViewOptionsMainViewPresenter : Presenter<IDataViewOptionsMainView>
    {
        #region Methods (4)

        /// <summary>
        /// Event, die ausgelöst wird, wenn die Ansicht eingebunden werden soll
        /// </summary>
        public override void OnViewReady()
        {
            base.OnViewReady();
        }

        /// <summary>
        /// Event, die ausgelöst wird, wenn die Ansicht ausgebent oder zurückgeholt werden soll
        /// </summary>
        public void OnCloseView()
        {
            CloseView();
        }

        /// <summary>
        /// Event, called by toolbar if mouse enters toobarbutton
        /// </summary>
        internal void NotifyToolbarEnter()
        {
            // Entering the toolbar disables library editing, category editing and
            // copy-to-clipboard.
            WorkItem.EventTopics["EnableLibraryEditButtons"].Fire(this,
                new EventArgs<bool>(false), WorkItem);

            WorkItem.EventTopics["EnableCategoryEdit"].Fire(this,
                new EventArgs<bool>(false), WorkItem);

            WorkItem.EventTopics["EnableCopyToClipboardButton"].Fire(this,
                new EventArgs<bool>(false), WorkItem);
        }

        /// <summary>
        /// Event, called by toolbar if mouse leaves toobarbutton
        /// </summary>
        internal void NotifyToolbarLeave()
        {
            // Leaving re-enables only copy-to-clipboard. Library and category editing are not
            // re-enabled here.
            WorkItem.EventTopics["EnableCopyToClipboardButton"].Fire(this,
                new EventArgs<bool>(true), WorkItem);
        }

        #endregion Methods
    }
}
