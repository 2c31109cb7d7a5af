/*
 * Presenter for the graph main view: OnCloseView closes the view. NotifyToolbar publishes false on
 * two event topics at global scope, so subscribers in any work item receive it.
 */
using System;
using Jalvanor.SRM3006.Infrastructure.Interface;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.Infrastructure.Interface.Constants;
using Microsoft.Practices.CompositeUI.Commands;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.CompositeUI.UIElements;

namespace Jalvanor.SRM3006.Configuration.Views
{
  public class DisplayGraphMainViewPresenter : Presenter<IDisplayGraphMainView>
  {
    public override void OnViewReady()
    {
      base.OnViewReady();
    }

    public void OnCloseView()
    {
      CloseView();
    }

    #region internal void NotifyToolbar()

    internal void NotifyToolbar()
    {
      WorkItem.EventTopics["EnableLibraryEditButtons"].Fire(
        this,
        new EventArgs<bool>(false),
        WorkItem,
        PublicationScope.Global
        );

      WorkItem.EventTopics["EnableCategoryEdit"].Fire(
        this,
        new EventArgs<bool>(false),
        WorkItem,
        PublicationScope.Global
        );
    }

    #endregion
  }
}
