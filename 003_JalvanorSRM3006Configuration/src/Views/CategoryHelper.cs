/*
 * Keeps the category and library toolbar buttons in step with which grid of a configuration view
 * is in use, how many rows it holds and whether the presenter allows editing. Register attaches
 * handlers to the header grid and the optional top and bottom value grids, and DeRegister detaches
 * the same set. Each handler picks a button state from the presenter's exact runtime type and the
 * grid's rows, then publishes it as a bool on a named event topic of the presenter's WorkItem with
 * global scope. VisibleChanged works out the whole state again, starting from whichever grid is
 * active.
 */
using DevComponents.DotNetBar.Controls;
using Microsoft.Practices.CompositeUI.EventBroker;
using Jalvanor.SRM3006.Configuration.GridHelper;
using Jalvanor.SRM3006.Infrastructure.Interface;

namespace Jalvanor.SRM3006.Configuration.Views
{
    /// <summary>
    /// P must be a Presenter of T, which supplies the WorkItem whose event topics carry every
    /// button message sent from here.
    /// </summary>
    public class CategoryHelper<P,T> where P:Presenter<T>
    {
        /// <summary>
        /// Set once in the constructor; either value grid may be null, and every use of it is
        /// guarded, whereas the header grid is used without a null check.
        /// </summary>
        private readonly System.Windows.Forms.DataGridView _valuesTop = null;
        private readonly System.Windows.Forms.DataGridView _valuesBottom = null;
        private readonly System.Windows.Forms.DataGridView _header = null;
        private readonly P _presenter = null;
        public CategoryHelper(P presenter, System.Windows.Forms.DataGridView header, System.Windows.Forms.DataGridView valuesTop, System.Windows.Forms.DataGridView valuesBottom)
        {
            _presenter = presenter;
            _header = header;
            _valuesTop = valuesTop;
            _valuesBottom = valuesBottom;
        }

        /// <summary>
        /// The header grid must be non-null here. Calling this twice without DeRegister attaches
        /// each handler twice, so every event would publish its messages twice.
        /// </summary>
        public void Register()
        {
            if (_valuesTop != null)
            {
                _valuesTop.Enter += TableEnter;
                _valuesTop.ColumnHeaderMouseClick += TableColumnHeaderMouseClick;
                _valuesTop.SelectionChanged += TableSelectionChanged;
                _valuesTop.EditingControlShowing += TableEditingControlShowing;
            }
            if (_valuesBottom != null)
            {
                _valuesBottom.Enter += TableEnter;
                _valuesBottom.SelectionChanged += TableSelectionChanged;
                _valuesBottom.ColumnHeaderMouseClick += TableColumnHeaderMouseClick;
                _valuesBottom.EditingControlShowing += TableEditingControlShowing;
            }

            _header.Enter += HeaderTableEnter;
            _header.EditingControlShowing += HeaderEditingControlShowing;
        }

        /// <summary>
        /// Type checks use exact GetType equality, so a subclass of one of these presenters falls
        /// through to the generic row-count path at the end. For the standard presenter, Edit is
        /// enabled only when exactly one row is selected; if editing is not allowed, nothing is
        /// published. The other three listed presenters only switch everything off when editing is
        /// disallowed.
        /// </summary>
        void TableSelectionChanged(object sender, System.EventArgs e)
        {
            var table = sender as DataGridViewX;
            if (table == null) return;
            if (_presenter.GetType() == typeof(StandardViewPresenter))
            {
                var svp = _presenter as StandardViewPresenter;
                if (svp != null)
                {
                    if (svp.IsEditAllowed())
                    {
                        EnableCategoryButton(CategoryButton.Edit, table.SelectedRows.Count == 1);
                    }
                    return;
                }
            }
            if (_presenter.GetType() == typeof(AntennaViewPresenter))
            {
                var avp = _presenter as AntennaViewPresenter;
                if (avp != null)
                {
                    if (avp.IsEditAllowed() == false) EnableCategoryButton(CategoryButton.All, false);
                    return;
                }
            }
            if (_presenter.GetType() == typeof(CableViewPresenter))
            {
                var cvp = _presenter as CableViewPresenter;
                if (cvp != null)
                {
                    if (cvp.IsEditAllowed() == false) EnableCategoryButton(CategoryButton.All, false);
                    return;
                }
            }
            if (_presenter.GetType() == typeof(ExternalDeviceViewPresenter))
            {
                var cvp = _presenter as ExternalDeviceViewPresenter;
                if (cvp != null)
                {
                    if (cvp.IsEditAllowed() == false) EnableCategoryButton(CategoryButton.All, false);
                    return;
                }
            }

            // Only 0 or 1 is passed, so a grid with 5 rows gives 1, which enables all category
            // buttons; the multi-row case in SetCategoryButton is not reached from here.
            SetCategoryButton(table.RowCount > 0 ? 1 : 0);
        }

        /// <summary>
        /// Mirrors Register handler for handler; leaving any handler attached keeps this helper
        /// reachable from the grids and still publishing.
        /// </summary>
        public void DeRegister()
        {
            if (_valuesTop != null)
            {
                _valuesTop.Enter -= TableEnter;
                _valuesTop.SelectionChanged -= TableSelectionChanged;
                _valuesTop.ColumnHeaderMouseClick -= TableColumnHeaderMouseClick;
                _valuesTop.EditingControlShowing -= TableEditingControlShowing;
            }
            if (_valuesBottom != null)
            {
                _valuesBottom.Enter -= TableEnter;
                _valuesBottom.SelectionChanged -= TableSelectionChanged;
                _valuesBottom.ColumnHeaderMouseClick -= TableColumnHeaderMouseClick;
                _valuesBottom.EditingControlShowing -= TableEditingControlShowing;
            }
            _header.Enter -= HeaderTableEnter;
            _header.EditingControlShowing -= HeaderEditingControlShowing;
        }

        /// <summary>
        /// When a cell editor opens in a value grid, category editing is switched on for every
        /// presenter except the antenna, cable and external device ones, which get no message here.
        /// </summary>
        void TableEditingControlShowing(object sender, System.Windows.Forms.DataGridViewEditingControlShowingEventArgs e)
        {
            if (_presenter.GetType() != typeof(AntennaViewPresenter) &&
                _presenter.GetType() != typeof(CableViewPresenter) &&
                    _presenter.GetType() != typeof(ExternalDeviceViewPresenter))
            {
                EnableCategoryEditButtons();
            }
        }

        /// <summary>
        /// Opening an editor in the header grid always switches category editing off.
        /// </summary>
        private void HeaderEditingControlShowing(object sender, System.Windows.Forms.DataGridViewEditingControlShowingEventArgs e)
        {
            DisableCategoryEditButtons();
        }

        /// <summary>
        /// Entering the header grid turns off both the library buttons and all category buttons,
        /// whatever the presenter.
        /// </summary>
        void HeaderTableEnter(object sender, System.EventArgs e)
        {
            DisableLibraryButtons();
            EnableCategoryButton(CategoryButton.All, false);
        }

        /// <summary>
        /// Library buttons go off first for every sender, even one that is not a DataGridViewX.
        /// Only the four listed presenter types publish category messages after that; for any other
        /// presenter the category buttons keep their previous state.
        /// </summary>
        void TableEnter(object sender, System.EventArgs e)
        {
            DisableLibraryButtons();
            var table = sender as DataGridViewX;
            if (table == null) return;

            if (_presenter.GetType() == typeof(StandardViewPresenter))
            {
                // For the standard presenter two messages can follow in sequence, and the later
                // one is the one left in effect. With an empty grid and editing allowed, the first
                // call turns Edit and Delete off and Add on, and SetCategoryButton(1) then enables
                // all; with editing disallowed, everything ends up off.
                SetCategoryButton(table.RowCount > 0 ? 1 : 0);
                var svp = _presenter as StandardViewPresenter;

                if (svp != null)
                {
                    if (svp.IsEditAllowed() == false)
                        EnableCategoryButton(CategoryButton.All, false);
                    else
                        SetCategoryButton(1);
                }
            }
            // Antenna, cable and external device presenters ignore row counts and enable or
            // disable all category buttons only from IsEditAllowed.
            if (_presenter.GetType() == typeof(AntennaViewPresenter))
            {
                var avp = _presenter as AntennaViewPresenter;
                if (avp != null)
                {

                    if (avp.IsEditAllowed() == false)
                        EnableCategoryButton(CategoryButton.All, false);
                    else
                        EnableCategoryButton(CategoryButton.All, true);
                }
            }
            if (_presenter.GetType() == typeof(CableViewPresenter))
            {
                var cvp = _presenter as CableViewPresenter;
                if (cvp != null)
                {
                    if (cvp.IsEditAllowed() == false)
                        EnableCategoryButton(CategoryButton.All, false);
                    else
                        EnableCategoryButton(CategoryButton.All, true);
                }
            }
            if (_presenter.GetType() == typeof(ExternalDeviceViewPresenter))
            {
                var cvp = _presenter as ExternalDeviceViewPresenter;
                if (cvp != null)
                {
                    if (cvp.IsEditAllowed() == false)
                        EnableCategoryButton(CategoryButton.All, false);
                    else
                        EnableCategoryButton(CategoryButton.All, true);
                }
            }
        }

        /// <summary>
        /// Publishes false on the library edit topic; the topic name must match what subscribers
        /// expect, because the topic is looked up by name on each call.
        /// </summary>
        public void DisableLibraryButtons()
        {
            EventTopic eventTopic = _presenter.WorkItem.EventTopics["EnableLibraryEditButtons"];
            eventTopic.Fire(this, new Infrastructure.Interface.EventArgs<bool>(false), _presenter.WorkItem,
                PublicationScope.Global);
        }

        void EnableCategoryEditButtons()
        {
            EventTopic eventTopic = _presenter.WorkItem.EventTopics["EnableCategoryEdit"];
            eventTopic.Fire(this, new Infrastructure.Interface.EventArgs<bool>(true), _presenter.WorkItem,
                PublicationScope.Global);
        }

        /// <summary>
        /// Same message as the All case of EnableCategoryButton with false; it leaves the separate
        /// Add topic untouched.
        /// </summary>
        public void DisableCategoryEditButtons()
        {
            EventTopic eventTopic = _presenter.WorkItem.EventTopics["EnableCategoryEdit"];
            eventTopic.Fire(this, new Infrastructure.Interface.EventArgs<bool>(false), _presenter.WorkItem,
                PublicationScope.Global);
        }

        /// <summary>
        /// Also sends false on the Add topic, so unlike DisableCategoryEditButtons it turns off the
        /// Add button too.
        /// </summary>
        public void DisableAllCategoryEditButtons()
        {
            EventTopic eventTopic = _presenter.WorkItem.EventTopics["EnableCategoryEdit"];
            eventTopic.Fire(this, new Infrastructure.Interface.EventArgs<bool>(false), _presenter.WorkItem,
                PublicationScope.Global);
            eventTopic = _presenter.WorkItem.EventTopics["EnableCategoryAddButton"];
            eventTopic.Fire(this, new Infrastructure.Interface.EventArgs<bool>(false), _presenter.WorkItem,
                PublicationScope.Global);
        }

        /// <summary>
        /// Each button value maps to its own topic. All maps to the general category edit topic
        /// rather than firing the Add, Edit and Delete topics one by one.
        /// </summary>
        private void EnableCategoryButton(CategoryButton button, bool enable)
        {
            EventTopic eventTopic = null;
            switch (button)
            {
                case CategoryButton.All:
                    eventTopic = _presenter.WorkItem.EventTopics["EnableCategoryEdit"];
                    eventTopic.Fire(this, new Infrastructure.Interface.EventArgs<bool>(enable), _presenter.WorkItem,
                        PublicationScope.Global);
                    break;
                case CategoryButton.Add:
                    eventTopic = _presenter.WorkItem.EventTopics["EnableCategoryAddButton"];
                    eventTopic.Fire(this, new Infrastructure.Interface.EventArgs<bool>(enable), _presenter.WorkItem,
                        PublicationScope.Global);
                    break;
                case CategoryButton.Edit:
                    eventTopic = _presenter.WorkItem.EventTopics["EnableCategoryEditButton"];
                    eventTopic.Fire(this, new Infrastructure.Interface.EventArgs<bool>(enable), _presenter.WorkItem,
                        PublicationScope.Global);
                    break;
                case CategoryButton.Delete:
                    eventTopic = _presenter.WorkItem.EventTopics["EnableCategoryDeleteButton"];
                    eventTopic.Fire(this, new Infrastructure.Interface.EventArgs<bool>(enable), _presenter.WorkItem,
                        PublicationScope.Global);
                    break;
            }
        }

        /// <summary>
        /// 0 rows: Edit and Delete off, Add on. 1: all on through the general topic. Any other
        /// value: Edit off, with Delete and Add on.
        /// </summary>
        void SetCategoryButton(int rowCount)
        {
            switch (rowCount)
            {
                case 0:
                    EnableCategoryButton(CategoryButton.Edit, false);
                    EnableCategoryButton(CategoryButton.Delete, false);
                    EnableCategoryButton(CategoryButton.Add, true);
                    break;
                case 1:
                    EnableCategoryButton(CategoryButton.All, true);
                    break;
                default:
                    EnableCategoryButton(CategoryButton.Edit, false);
                    EnableCategoryButton(CategoryButton.Delete, true);
                    EnableCategoryButton(CategoryButton.Add, true);
                    break;
            }
        }

        /// <summary>
        /// A column header click is handled like entering the table, so the button state is worked
        /// out again from that grid.
        /// </summary>
        void TableColumnHeaderMouseClick(object sender, System.Windows.Forms.DataGridViewCellMouseEventArgs e)
        {
            TableEnter(sender, e);
        }

        /// <summary>
        /// The button that creates a user standard from a standard is shown only when the presenter
        /// is exactly StandardViewPresenter.
        /// </summary>
        public void VisibleChanged()
        {

            if (_presenter.GetType() != typeof(StandardViewPresenter))
            {
                ShowCreateNewStandardButton(false);
            }
            else
            {
                ShowCreateNewStandardButton(true);
            }

            // A view with no value grids can only have its buttons switched off.
            if (_valuesBottom == null && _valuesTop == null)
            {
                DisableLibraryButtons();
                EnableCategoryButton(CategoryButton.All, false);
                return;
            }
            var header = _header as DataGridViewX;
            var table1 = _valuesTop as DataGridViewX;
            var table2 = _valuesBottom as DataGridViewX;

            // Focusing the top grid can raise its Enter event, which runs TableEnter before the
            // checks below also decide the state.
            if (table1 != null) table1.Focus();


            // The header is tested first, so if it counts as active, the category buttons stay off
            // even if a value grid is also active. A grid that is null or not a DataGridViewX is
            // passed as null after the cast.
            if (TableGridHelper.IsTableActive(header))
            {
                EnableCategoryButton(CategoryButton.All, false);
            }
            else if (TableGridHelper.IsTableActive(table1))
            {
                // TableEnter gets null event args, which it never reads.
                TableEnter(table1, null);
            }
            else if (TableGridHelper.IsTableActive(table2))
            {
                TableEnter(table2, null);
            }
            else
            {
                EnableCategoryButton(CategoryButton.All, false);
            }
        }

        /// <summary>
        /// Publishes the show or hide request; p is the visibility to request.
        /// </summary>
        void ShowCreateNewStandardButton(bool p)
        {
            EventTopic eventTopic = _presenter.WorkItem.EventTopics["ShowCreateUserStandardBasedOnStandardButton"];
            eventTopic.Fire(this, new Infrastructure.Interface.EventArgs<bool>(p), _presenter.WorkItem,
                PublicationScope.Global);
        }

        /// <summary>
        /// Selects which event topic EnableCategoryButton fires; All means the general category
        /// edit topic.
        /// </summary>
        enum CategoryButton
        {
            All,
            Add,
            Edit,
            Delete
        }
    }
}
