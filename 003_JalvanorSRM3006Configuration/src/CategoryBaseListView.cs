using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.AdvTree;
using Microsoft.Practices.CompositeUI.SmartParts;
using Jalvanor.SRM3006.Configuration.Views;
using Jalvanor.SRM3006.Infrastructure.Interface;
using Jalvanor.SRM3006.Infrastructure.Interface.Constants;
using Jalvanor.SRM3006.Infrastructure.Library;
using Jalvanor.SRM3006.ObjectModel.Common;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryCable;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryExternalDevice;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryMeasurementRoutine;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryServiceTable;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategorySetup;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryStandard;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryStandard.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using Jalvanor.SRM3006.Windows.Forms.SRMInterchange;
using SRMInterchange;
using SRMUserControls;

namespace Jalvanor.SRM3006.Configuration.BaseViews
{
    /// <summary>
    /// User Control for list entries of configuration like Cables, Antennas etc.
    /// </summary>
    [SmartPart]
    public partial class CategoryBaseListView : System.Windows.Forms.UserControl, ICategoryBaseListView, IRegisterToolbarEvents, IProvideCopyToClipboardData
    {
        #region private fields

        /// <summary>
        /// Ctrl state of the last KeyDown, read by _itemList_KeyPress.
        /// </summary>
        private Boolean _eControl = false;

        /// <summary>
        /// Entries for drag, cut, copy and delete. Rebuilt from the selection before each use.
        /// </summary>
        private readonly List<IItemBase> _draggedItems = new List<IItemBase>();

        private ILibraryBase _selectedLibraryBase;

        /// <summary>
        /// Created on the first call of RegisterToolbarEvents.
        /// </summary>
        private LibraryHelper _helper = null;

        /// <summary>
        /// True memorizes that the save panel is expanded. This is necessary because in some cases the view is destroyed and created newly when copying an entry.
        /// </summary>
        private bool _isSavePanelExpand = false;

        #endregion private fields

        #region protected fields
        /// <summary>
        /// Comparer used by SortList. Null means no sorting.
        /// </summary>
        protected TextNodeComparer _actualComparer;

        /// <summary>
        /// Must be assigned before the view handles user actions. Most handlers call it without a
        /// null check.
        /// </summary>
        protected CategoryBaseListViewPresenter _presenter;
        #endregion protected fields


        #region constructors/destructors

        /// <summary>
        /// Default constructor.
        /// </summary>
        public CategoryBaseListView()
        {
            InitializeComponent();
            this._itemList.BackColor = Globals.ControlBackgroundColor;          

            this.RegisterEvents();

            // Subscribed after InitializeComponent, because the save panel only exists from then
            // on.
            this.savePathPanelView1._savePathPanel.ExpandedChanged += new ExpandChangeEventHandler(_savePathPanel_ExpandedChanged);

            // This registration had to be done to catch the event that the section becomes active
            this.Enter += new EventHandler(CategoryBaseListView_Enter);

            // Virtual call from the constructor: an override runs before the subclass constructor
            // body, so it must not rely on fields set there.
            this.InitializeList();
        }

        void _savePathPanel_ExpandedChanged(object sender, ExpandedChangeEventArgs e)
        {
            // Each toggle of the panel is forwarded to the presenter.
            this._presenter.SavePathExpand(this.savePathPanelView1._savePathPanel.Expanded);
        }

        public void ChangeSavePathExpandStatus(bool isExpand)
        {
            // Only records the state. It is applied to the panel the next time ActivateMe runs.
            this._isSavePanelExpand = isExpand;
        }
        #endregion constructors/destructors

        #region protected virtuals

        /// <summary>
        /// Hook for subclasses, called from the constructor. The base does nothing.
        /// </summary>
        protected virtual void InitializeList()
        {
        }
        #endregion protected virtuals

        #region protected overrides

        protected override void OnLoad(EventArgs e)
        {
            // The presenter may not be assigned yet when the control loads.
            if (this._presenter != null)
            {
                this._presenter.OnViewReady();
            }
            base.OnLoad(e);
        }
        #endregion protected overrides


        #region public methods

        public void LocalizeView()
        {
            // At design time the localized texts are not fetched, so the designer defaults stay.
            if (IDEHelper.DesignTime)
            {
                return;
            }


            this.LocalizeList();
            this.LocalizeContextMenu();

            this.savePathPanelView1.Titel = LanguagePicker.Instance.GetValueForID("ID_SavePath");
        }
        /// <summary>
        /// Localize antenna context menu.
        /// </summary>
        private void LocalizeContextMenu()
        {
            this.addItemToolStripMenuItem.Text = LanguagePicker.Instance.GetValueForID("ID_AddItem");
            this.deleteItemToolStripMenuItem.Text = LanguagePicker.Instance.GetValueForID("ID_ContextRemoveItem");
            this.createUserStandardToolStripMenuItem.Text = LanguagePicker.Instance.GetValueForID("ID_CreateUserStandardContextMenuText");
            this.cutToolStripMenuItem.Text = LanguagePicker.Instance.GetValueForID("ID_Cut");
            this.pasteToolStripMenuItem.Text = LanguagePicker.Instance.GetValueForID("ID_Paste");
            this.copyToolStripMenuItem.Text = LanguagePicker.Instance.GetValueForID("ID_Copy");
            this.copySelectedItemsToConfigurationToolStripMenuItem.Text = LanguagePicker.Instance.GetValueForID("ID_CopySelectedItemsToConf");
            this.copySelectedItemsToLibToolStripMenuItem.Text = LanguagePicker.Instance.GetValueForID("ID_CopySelectedItemsToLib");
        }
        /// <summary>
        /// Hook for subclasses to localize their list. The base does nothing.
        /// </summary>
        protected virtual void LocalizeList()
        { }


        public List<IItemBase> GetMarkedItems()
        {
            List<IItemBase> selectedItems = new List<IItemBase>();

            foreach (Node node in this._itemList.SelectedNodes)
            {
                // Returns only entries that are not exactly of the antenna, cable or auto-handle
                // tag types and whose IsDataValid is true. Subclasses of those types pass the
                // GetType test. Any other Tag must be non-null and derive from ItemLongNameBase,
                // otherwise the cast throws.
                if (node.Tag.GetType() != typeof(JalvanorAntenna) && node.Tag.GetType() != typeof(JalvanorCable) &&
                    node.Tag.GetType() != typeof(JalvanorAutoHandle) && ((ItemLongNameBase)(node.Tag)).IsDataValid == true)
                {
                    selectedItems.Add(node.Tag as IItemBase);
                }
            }

            return selectedItems;
        }


        /// <summary>
        /// Sets the color of the marked row, if some one is marked in the datagrid.
        /// </summary>
        private void ReactiveRowMarket(int SelectedIndex)
        {
            if(this._itemList == null)
            {
                return;
            }

            if(this._itemList.Nodes.Count <= 0)
            {
                return;
            }

            // First deselect all previouslyselected nodes
            this._itemList.SelectedNodes.Clear();

            // If none is selected when entering this algorithm, just select the first item in the list so that at least one item of the list is marked
            if(SelectedIndex < 0)
            {
                // A negative index selects the first entry, which also informs the presenter
                // through SelectFirstItem.
                this.SelectFirstItem();
            }
            else
            {
                this.SelectItem(SelectedIndex);

                // The user only wants to delete an item. In this case no new item is created and the predecessor of the item to be deleted shall be selected
                // If the item which is greater than the item to be deleted shall be selected, we testas well if this items has been the last one.
                // If this is the case then select the last item
                if(this._itemList.Nodes.Count <= SelectedIndex)
                {
                    this._itemList.Nodes[this._itemList.Nodes.Count - 1].SetChecked(true, eTreeAction.Code);
                    return;
                }

                this.SelectItem(SelectedIndex);
            }
        }

        private void CollectToDragItems(bool isDeleteItem)
        {
            if(isDeleteItem)
            {
                // Deleting collects every selected node without the type and validity filter, so
                // entries that cannot be cut or copied can still be deleted.
                this._draggedItems.Clear();
                foreach(Node node in this._itemList.SelectedNodes)
                {
                    AddRowToDraggedItems(node);
                }
            }
            else
            {
                this.CollectToDragItems();
            }
        }

        private void CollectToDragItems()
        {
            this._draggedItems.Clear();

            foreach(Node node in this._itemList.SelectedNodes)
            {
                // Same filter as GetMarkedItems. Cut, copy, drag and the copy-to menu commands
                // only ever receive entries that pass it.
                if(node.Tag.GetType() != typeof(JalvanorAntenna) && node.Tag.GetType() != typeof(JalvanorCable) &&
                    node.Tag.GetType() != typeof(JalvanorAutoHandle) && ((ItemLongNameBase)(node.Tag)).IsDataValid == true)
                {
                    AddRowToDraggedItems(node);
                }
            }
        }

        private void AddRowToDraggedItems(Node node)
        {
            IItemBase it = node.Tag as IItemBase;

            if(it == null)
            {
                return;
            }
            this._draggedItems.Add(it);
        }

        private void CopyItems()
        {
            this.CollectToDragItems();

            this._presenter.CopyItems(this._draggedItems);
        }

        private void CutItems()
        {
            // Taken before the presenter removes the items so that the same position can be
            // selected afterwards. SelectItem clamps it when the cut entries were at the end.
            int selectedIndex = this._itemList.SelectedIndex;

            this.CollectToDragItems();

            this._presenter.CutItems(this._draggedItems);

            this.SelectItem(selectedIndex);
        }

        private void PasteItems()
        {
            this._presenter.PasteItems();
        }

        private void AddItem()
        {
            this._presenter.AddNewItem();
        }

        private void DeleteItem()
        {
            // No item should be added to the list
            this.CollectToDragItems(true);

            // After Cancel, _draggedItems still holds the unfiltered delete selection until the
            // next collection.
            if(this.RemovingItemConfirmation(this._draggedItems) == false)
            {
                return;
            }

            this._presenter.DeleteItems(this._draggedItems);
        }

        protected void SelectItem(int index)
        {
            if(this._itemList.Nodes.Count > 0 && index >= 0)
            {
                // The index is clamped to the last node. Example: with 5 nodes, index 7 selects
                // node 4. A negative index or an empty list selects nothing.
                Node node = this._itemList.Nodes[Math.Min(index, this._itemList.Nodes.Count - 1)];

                this._itemList.SelectNode(node, eTreeAction.Code);
                this._itemList.SelectionBox = true;
            }
        }
        protected virtual string GetTableName()
        {
            // Subclasses must override this. GetClipboardData calls it first, so a subclass
            // without an override cannot provide clipboard data.
            throw new ArgumentNullException("No virtual call of GetTableName allowed");
        }
        #endregion private methods



        #region virtual public methods

        /// <summary>
        /// Builds one table named by GetTableName, with the tree column headers and one row of cell
        /// texts per top-level node. Child nodes are not exported, and each node must have at least
        /// as many cells as there are columns.
        /// </summary>
        public SRMInterchange.CopyToClipboardData GetClipboardData()
        {
            CopyToClipboardData data = new CopyToClipboardData();

            CopyToClipboardDataTable table = new CopyToClipboardDataTable(this.GetTableName(), this._itemList.Columns.Count);

            for(int i = 0; i < this._itemList.Columns.Count; i++)
            {
                table.RenameColumn(i, this._itemList.Columns[i].Text);
            }

            for(int j = 0; j < this._itemList.Nodes.Count; j++)
            {
                string[] fields = new string[this._itemList.Columns.Count];
                for(int i = 0; i < this._itemList.Columns.Count; i++)
                {
                    fields[i] = this._itemList.Nodes[j].Cells[i].Text;
                }

                table.Rows.Add(fields);
            }

            data.Tables.Add(table);

            return data;
        }

        /// <summary>
        /// The base version selects the first row.
        /// </summary>
        public virtual void AdjustColumn()
        {
            this.SelectItem(0);
        }


        #endregion virtual public methods

        #region public methods

        /// <summary>
        /// Update item list.
        /// </summary>
        /// <typeparam name="T">Item type to be added.</typeparam>
        /// <param name="coll">List of items for refresh.</param>
        public void UpdateItemList<T>(IItemLongNameBaseCollection<T> coll) where T : IItemLongNameBase
        {
            this.UpdateItemList<T>(coll, false);
        }

        /// <summary>
        /// Update item list.
        /// </summary>
        /// <typeparam name="T">Item type to be added.</typeparam>
        /// <param name="coll">List of items for refresh.</param>
        /// <param name="keepMarkedItems">True if the same items as before shall be marked. False if the item with the selected index shall be marked.</param>
        public void UpdateItemList<T>(IItemLongNameBaseCollection<T> coll, bool keepMarkedItems) where T : IItemLongNameBase
        {

            this.UpdateItemList<T>(coll, keepMarkedItems, null);
        }



        /// <summary>
        /// This method clears and refreshes the list by calling the FillItemList method implemented for each category. At the end the method tries to set
        /// the selection to a method specific position per default. This default behaviour is true when the entries has been sorted again after
        /// removing them in which case it is supposed to set the selection to the element being one top position above of the selected item previously.
        /// This behaviour can be changed when providing the boolean parameter keepMarkedItems with value true.
        /// In this case all previously selected entries are marked again in the category list. This case is set when copying items. After copying an item the
        /// lists in the configuration and in the library shall resort their entries which is not the case if no new element is added by the user.
        /// The parameter selectioItem allows setting the selection to a specific entry. In this case keepMarkedItems has no meaning even if they are
        /// not equal to null.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="coll">Collection of entries</param>
        /// <param name="keepMarkedItems">Flag true means to reselect all previously selected entries. False resets the selection so that the item being
        /// previously at the top position has to be selected.</param>
        /// <param name="selectionItem">A specific entry to be selected after the list has been refreshed.</param>
        public void UpdateItemList<T>(IItemLongNameBaseCollection<T> coll, bool keepMarkedItems, IItemLongNameBase selectionItem) where T : IItemLongNameBase
        {
           // View and toolbar events are detached while the nodes are cleared and refilled, so the
           // intermediate selections neither rebuild the drag list nor update the toolbar. The
           // helper is notified once after re-registration.
           this.DeRegisterViewEvents();

            List<IItemBase> marketItems = null;
            if(keepMarkedItems)
            {
                // Read before Nodes.Clear, because clearing drops the selection. GetMarkedItems
                // leaves out the excluded tag types and invalid entries, so those are not marked
                // again after the refresh.
                marketItems = this.GetMarkedItems();
            }

            int actindex = -1;

            if(this._itemList.Nodes.Count > 0)
            {
                // Also taken before the nodes are cleared. It stays -1 when the list was empty.
                actindex = this._itemList.SelectedIndex;
            }

            this._itemList.Nodes.Clear();
            this._itemList.SelectedNodes.Clear();

            this.FillItemList(coll);

            if(selectionItem == null)
            {
                if(keepMarkedItems)
                {
                    // True: the view events are detached here already; false would attach them
                    // once more on its way out, so every later selection was reported twice.
                    this.ShowItemsAsMarked(marketItems, true);
                }
                else
                {
                    // Reselects the row one above the previous selection. Example: row 3 was
                    // selected, so ReactiveRowMarket(2) marks row 2. Row 0, or an empty list
                    // (actindex -1), gives a negative index, and the first row is selected
                    // instead.
                    this.ReactiveRowMarket(actindex - 1);
                }
            }
            else
            {
                // A special item shall be marked.
                List<IItemBase> listMarketItems = new List<IItemBase>();
                // selectionItem must also implement IItemBase, otherwise this cast throws.
                listMarketItems.Add((IItemBase)selectionItem);
                // Passes true, so marking a specific entry is forwarded as a regular selection
                // change.
                this.ShowItemsAsMarked(listMarketItems, true);
            }

            this.RegisterViewEvents();

            // Fired after the events are attached again, so the listeners see the final selection
            // once.
            if(this._helper != null)
            {
                this._helper.FireSelectionChange();
            }

            // Focus returns to the list after the refresh.
            this._itemList.Focus();
            this.Focus();
        }


         /// <summary>
        /// Adds items of the passed collection to the view. This method must be implemented for each category separately.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="coll">Entry collection</param>
        public virtual void FillItemList<T>(IItemLongNameBaseCollection<T> coll) where T : IItemLongNameBase
        {            
            // Overrides add the nodes for their category. They call this before adding any, so it
            // selects nothing: UpdateItemList marks the entries and reports the selection once.
        }

        /// <summary>
        /// Gets / sets the library that is displyed by the view.
        /// </summary>
        public ILibraryBase SelectedLibraryBase
        {
            get { return this._selectedLibraryBase; }
            set
            {
                this._selectedLibraryBase = value;
                // The presenter must already be assigned, because the value is forwarded to it.
                this._presenter.SelectedLibraryBase = value;
            }
        }

        public void ActivateMe()
        {
            // Controlling that the state of the save panel expand has not been changed when making a view visible
            if (this.savePathPanelView1._savePathPanel.Expanded != this._isSavePanelExpand)
            {
                this.savePathPanelView1._savePathPanel.ExpandedChanged -= new ExpandChangeEventHandler(_savePathPanel_ExpandedChanged);
                this.savePathPanelView1._savePathPanel.Expanded = this._isSavePanelExpand;
                this.savePathPanelView1._savePathPanel.ExpandedChanged += new ExpandChangeEventHandler(_savePathPanel_ExpandedChanged);
            }

            this.BringToFront();
        }

        /// <summary>
        /// Be careful : Calling this method must always calls the private overloaded method because this will trigger events
        /// which have eventually already been received by the view.
        /// </summary>
        /// <param name="index">Index of the list entry that shall be marked.</param>
        public void ShowEntryAsMarked(int index)
        {
            this.ShowEntryAsMarked(index, false);
        }


          /// <summary>
        /// This method is usually called from the presenter when a SelectionChanged is received. This is an issue if this signal is cought by the library but not by the configuration. Nevertheless the configuration receives an event that its own and the library entry has changed. The information about the library entry change is not relevant for the configuration. To forbid an update of the library through the the configuration one must suppress the forwarding of the selectionchanged events when telling all listening view components that the configuration has changed the selection. This method has now a boolean parameter for providing this information
        /// </summary>
        /// <param name="index"></param>
        /// <param name="throwSectionChangedEvents"></param>
        public void ShowEntryAsMarked(int index, bool throwSectionChangedEvents)
        {
            // Out-of-range indexes are ignored and leave the current selection as it is.
            if (index < 0)
                return;

            if (index >= this._itemList.Nodes.Count)
                return;

            List<IItemBase> selectedItems = new List<IItemBase>();
            selectedItems.Add((this._itemList.Nodes[index].Tag as IItemBase));
            this.ShowItemsAsMarked(selectedItems, throwSectionChangedEvents);
        }
        
        /// <summary>
        /// Marks all passed items.
        /// </summary>
        /// <param name="items">Items that shall be marked.</param>
        public void ShowItemsAsMarked(List<IItemBase> items)
        {
            this.ShowItemsAsMarked(items, false);
        }

        /// <summary>
        /// This method is usually called from the presenter when a SelectionChanged is received. This is an issue if this signal is cought by the library but not by the configuration. Nevertheless the configuration receives an event that its own and the library entry has changed. The information about the library entry change is not relevant for the configuration. To forbid an update of the library through the the configuration one must suppress the forwarding of the selectionchanged events when telling all listening view components that the configuration has changed the selection. This method has now a boolean parameter for providing this information
        /// </summary>
        /// <param name="items">List of entries to be marked.</param>
        /// <param name="throwSectionChangedEvents">Do not throw a section changed event if false.</param>
        public void ShowItemsAsMarked(List<IItemBase> items, bool throwSectionChangedEvents)
        {
            // A null or empty list, or one that no node shows, changes nothing. Otherwise the
            // marked entries replace the selection.
            if (items == null || items.Count <= 0)
                return;

            // With false, the SelectionChanged and toolbar handlers are detached while marking, so
            // no selection events are forwarded for the marked entries.
            if (!throwSectionChangedEvents)
                this.DeRegisterViewEvents();

            bool first = true;
            foreach (Node node in this._itemList.Nodes)
            {
                IItemBase rtd = node.Tag as IItemBase;
                // Entries are matched with Contains, i.e. by the item's Equals. Nodes whose Tag is
                // not an IItemBase are never marked.
                if (rtd != null && items.Contains(rtd))
                {
                   // SelectNode replaces the selection, so the further entries join it.
                   if (first)
                       this._itemList.SelectNode(node, eTreeAction.Code);
                   else
                       this._itemList.SelectedNodes.Add(node, eTreeAction.Code);
                   first = false;
                }
            }

            if (!throwSectionChangedEvents)
                this.RegisterViewEvents();
        }

        public void SelectAllEntries()
        {
            
        }

        public void SelectEntry()
        {
            
        }
        /// <summary>
        /// Add measurement functions to an SCC
        /// The content of view and available feature always must match
        /// </summary>
        public void AddSelectedItems()
        {
            this.AddItem();
        }

        /// <summary>
        /// Delete measurement functions from an SCC
        /// The content of view and available feature always must match
        /// </summary>
        public void DeleteSelectedItems()
        {
            this.DeleteItem();
        }

        /// <summary>
        /// Cut measurement functions from an SCC
        /// The content of view and available feature always must match
        /// </summary>
        public void CutSelectedItems()
        {
            this.CutItems();
        }

        /// <summary>
        /// Copy measurement functions from an SCC
        /// The content of view and available feature always must match
        /// </summary>
        public void CopySelectedItems()
        {
            this.CopyItems();
        }

        /// <summary>
        /// Paste measurement functions into an SCC
        /// The content of view and available feature always must match
        /// </summary>
        public void PasteSelectedItems()
        {
            this.PasteItems();
        }

        private void SelectAllItems()
        {
            // Toolbar events are detached while the nodes are added one by one. The toolbar and
            // selection listeners are then updated once.
            this.DeRegisterToolbarEvents();
            foreach (Node node in this._itemList.Nodes)
            {
                this._itemList.SelectedNodes.Add(node, eTreeAction.Code);
            }
            this.RegisterToolbarEvents();

            if (this._helper != null)
            {
                this._helper.MaintainToolbar();
                this._helper.FireSelectionChange();
            }

            // Rebuilds the drag list from the complete selection, filtered as for copy.
            this.CollectToDragItems();
        }

        #region contextmenu event handler

        private void cutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.CutItems();
        }

        private void createUserStandardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this._presenter.CreateUserStandardBasedOnSelectedStandard();
        }



        private void pasteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.PasteItems();
        }

        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.CopyItems();
        }

        private void addItemToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.AddItem();
        }

        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
           // With no selection, both Visible expressions below evaluate to false, so the copy-to
           // items are hidden.
           if(this._itemList.SelectedNodes.Count == 0)
            {
                this.cutToolStripMenuItem.Enabled = false;
                this.copyToolStripMenuItem.Enabled = false;
                this.copySelectedItemsToLibToolStripMenuItem.Enabled = false;
                this.copySelectedItemsToConfigurationToolStripMenuItem.Enabled = false;
                this.copySelectedItemsToLibToolStripMenuItem.Visible = this._itemList.SelectedNodes.Count > 0 &&
                    this.SelectedLibraryBase is IConfiguration;
                this.copySelectedItemsToConfigurationToolStripMenuItem.Visible = this._itemList.SelectedNodes.Count > 0 &&
                     this.SelectedLibraryBase is ILibrary;
                this.deleteItemToolStripMenuItem.Enabled = false;
            }

            if(this._itemList.SelectedNodes.Count != 0)
            {
                // Only the first selected node decides whether cut, copy and the copy-to items are
                // available for the whole multi-selection.
                if(this._itemList.SelectedNodes[0].Tag.GetType() == typeof(JalvanorAntenna) ||
                   this._itemList.SelectedNodes[0].Tag.GetType() == typeof(JalvanorCable) ||
                   this._itemList.SelectedNodes[0].Tag.GetType() == typeof(JalvanorAutoHandle) ||
                   ((ItemLongNameBase)this._itemList.SelectedNodes[0].Tag).IsDataValid == false)
                {
                    this.cutToolStripMenuItem.Enabled = false;
                    this.copyToolStripMenuItem.Enabled = false;
                    this.copySelectedItemsToLibToolStripMenuItem.Visible = false;
                    this.copySelectedItemsToConfigurationToolStripMenuItem.Visible = false;
                 }
                else
                {
                    this.cutToolStripMenuItem.Enabled = this._itemList.Nodes.Count > 0;
                    this.copyToolStripMenuItem.Enabled = this._itemList.Nodes.Count > 0;
                    // Copy to library is offered only inside a configuration, copy to
                    // configuration only inside a library.
                    this.copySelectedItemsToLibToolStripMenuItem.Enabled = this._itemList.SelectedNodes.Count > 0 &&
                        this.SelectedLibraryBase is IConfiguration;
                    this.copySelectedItemsToConfigurationToolStripMenuItem.Enabled = this._itemList.SelectedNodes.Count > 0 &&
                        this.SelectedLibraryBase is ILibrary;

                    this.copySelectedItemsToLibToolStripMenuItem.Visible = this._itemList.SelectedNodes.Count > 0 &&
                        this.SelectedLibraryBase is IConfiguration;
                    this.copySelectedItemsToConfigurationToolStripMenuItem.Visible = this._itemList.SelectedNodes.Count > 0 &&
                        this.SelectedLibraryBase is ILibrary;
                }
                // Delete stays enabled for excluded or invalid entries, matching DeleteItem, which
                // does not filter.
                this.deleteItemToolStripMenuItem.Enabled = this._itemList.Nodes.Count > 0;
            }

            // Paste availability is decided by the presenter on every opening, independent of the
            // selection.
            this.pasteToolStripMenuItem.Enabled = this._presenter.IsCopyContentAvailable(this);

            //Show  Create user standard context menu item only if Standard Library view has created the context menu
            // Hide the seperator too if the menu item is hidden
            bool showOrHideCreateUserStandard = this.GetType().Equals(typeof(StandardListView));
            // Exact type comparison: subclasses of StandardListView do not show the item.
            this.createUserStandardToolStripMenuItem.Visible = showOrHideCreateUserStandard;
            this.toolStripSeparator2.Visible = showOrHideCreateUserStandard;
            this.createUserStandardToolStripMenuItem.Enabled = this.IsConvertJalvanorToUserStandardPossible();
        }
        //End Event Handler

        /// <summary>
        /// Checks if the selected item is a Jalvanor deliverd standard and thus a conversion to an user standard ist possible.
        /// </summary>
        /// <returns></returns>
        protected Boolean IsConvertJalvanorToUserStandardPossible()
        {
            // True only for exactly one selected node whose Tag is an IJalvanorStandard.
            return (this._itemList.SelectedNodes.Count == 1) && (this._itemList.SelectedNodes[0].Tag is IJalvanorStandard);
        }



        private void deleteItemToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.DeleteItem();
        }




        #endregion contextmenu event handler

        #region listview event handler

        private void _itemList_KeyDown(object sender, KeyEventArgs e)
        {
            // Goes through DeleteItem, which asks for confirmation first.
            if (e.KeyCode == Keys.Delete)
            {
                this.DeleteItem();
            }

            // KeyPressEventArgs carries only the character, so the Ctrl state from the preceding
            // KeyDown is kept for _itemList_KeyPress.
            this._eControl = e.Control;
        }

        private void _itemList_KeyPress(object sender, KeyPressEventArgs e)
        {


            if (this._eControl)
            {
                // With Ctrl held, letters arrive as control characters equal to their position in
                // the alphabet: Ctrl+A = 1, C = 3, S = 19, V = 22, X = 24.
                int keyChar = e.KeyChar;
                switch (keyChar)
                {
                    // Ctrl+B and Ctrl+W are recognized but trigger no action.
                    case 2: //Pressed b
                    case 23: //Pressed W
                        break;

                    case 3: //Pressed c
                        this.CopyItems();
                        break;

                    case 22: //Pressed v
                        this.PasteItems();

                        break;
                    case 24: //Pressed x
                        this.CutItems();
                        break;
                    // Ctrl+A.
                    case 1:
                        this.SelectAllItems();
                        break;

                    case 19: // CTRL + S
                        {
                            this._presenter.Save();
                            break;
                        }
                }
            }
        }



        private void _itemList_SelectionChanged(object sender, EventArgs e)
        {
            // Keeps _draggedItems in step with the selection, because a mouse move with the left
            // button starts a drag from this list.
            this.CollectToDragItems();
        }

        private void _itemList_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DDLibraryBaseInterchangeFormat.DataFormatString))
            {
                object data = e.Data.GetData(DDLibraryBaseInterchangeFormat.DataFormatString);
                DDLibraryBaseInterchangeFormat interChangeData = data as DDLibraryBaseInterchangeFormat;
                if (interChangeData == null)
                {
                    return;
                }
                else
                {
                    // Dropping onto the library base the items came from is ignored.
                    if (interChangeData.FromLibraryBase.Equals(this.SelectedLibraryBase))
                    {
                        return;
                    }

                    this._presenter.PerformDrop(interChangeData);

                    this._itemList.Focus();
                }

            }
        }

        private void _itemList_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DDLibraryBaseInterchangeFormat.DataFormatString))
            {
                object data = e.Data.GetData(DDLibraryBaseInterchangeFormat.DataFormatString);
                DDLibraryBaseInterchangeFormat interChangeData = data as DDLibraryBaseInterchangeFormat;
                if (interChangeData == null)
                {
                    return;
                }
                else
                {

                    // Effect stays None for drags from the same library base, so the cursor shows
                    // that no drop is possible there.
                    if (interChangeData.FromLibraryBase.Equals(this.SelectedLibraryBase))
                    {
                        return;
                    }

                    // Must match the Move effect offered by DoDragDrop in _itemList_MouseMove,
                    // otherwise the drop is refused.
                    e.Effect = DragDropEffects.Move;
                }
            }
        }

        private void _itemList_MouseMove(object sender, MouseEventArgs e)
        {
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
            {
                // With an empty drag list (nothing selected, or only excluded or invalid entries)
                // no drag is started.
                if (this._draggedItems.Count <= 0)
                    return;

                LibraryBaseInterchangeManager libBaseManager = new LibraryBaseInterchangeManager();
                DataObject ide = libBaseManager.GetInterchangeDataObject(this.SelectedLibraryBase, this._draggedItems);
                // DoDragDrop blocks until the drop completes or is cancelled. The tree's own
                // DragDropEnabled is false, so this is the only drag source of the list.
                this.DoDragDrop(ide, DragDropEffects.Move);
            }
        }
        #endregion listview event handler

        private void _itemList_AfterCheck(object sender, AdvTreeCellEventArgs e)
        {
            // Check marks are cleared as soon as they are set, so no cell stays checked.
            e.Cell.Checked = false;
        }

        private void _itemList_Enter(object sender, EventArgs e)
        {
            // Full-row highlight while the list has focus. _itemList_Leave switches back to cell
            // highlight.
            this._itemList.SelectionBoxStyle = eSelectionStyle.FullRowSelect;
            int index = this._itemList.SelectedIndex;
            // A selected index of -1 selects nothing here.
            this.SelectItem(index);

            if(this != null)
            {
                // The Library View is the only one window which appears together with the TabContainer on the screen. When clicking on another entry of the library the
                // ExpandStatus of the save panel shall not be changed. It shall be consistend with the expand status of the selected Library.
                // Thus we force the analysis of the expand status for the current category.
                // See also comment in TabContainer.ActivateChildForm: EventHandler savePathPanel_ExpandedChanged is deregistered there because
                // otherwise the expand status in all SCCs is changed. It is a system relevant implication of how the save panel in the save path panel parts functions
                this._presenter.ChangedFocus();              
            }
        }



        private void _itemList_Leave(object sender, EventArgs e)
        {
            this._itemList.SelectionBoxStyle = eSelectionStyle.HighlightCells;
        }

        #region private methods

        #region Register/RegisterToolbar/DeRegisterToolbar/DeRegister
        protected void RegisterViewEvents()
        {
           this._itemList.SelectionChanged += new EventHandler(this._itemList_SelectionChanged);

            this.RegisterToolbarEvents();
        }
        /// <summary>
        /// Register all events.
        /// </summary>
        private void RegisterEvents()
        {

            if (IDEHelper.DesignTime)
            {
                return;
            }
        }

        /// <summary>
        /// Deregister all events without toolbar events.
        /// </summary>
        protected void DeRegisterViewEvents()
        {
            this._itemList.SelectionChanged -= new EventHandler(this._itemList_SelectionChanged);
            this.DeRegisterToolbarEvents();
        }

        /// <summary>
        /// Register SCC
        /// </summary>
        public void RegisterToolbarEvents()
        {
            if (this._helper == null)
            {
                // The helper is created once, with the presenter and tree present at that moment.
                // A presenter assigned later does not reach an existing helper.
                this._helper = new LibraryHelper(this._presenter, 
                    this._itemList);
            }
            this._helper.Register();
        }

        public void DeRegisterToolbarEvents()
        {
            if (this._helper != null)
            {
                // Without a helper there is nothing to detach.
                this._helper.DeRegister();
            }
        }
        #endregion Register/RegisterToolbar/DeRegisterToolbar/DeRegister

          /// <summary>
        /// Change save path.
        /// </summary>
        /// <param name="savePath">Save path name.</param>
        public void ChangeSavePath(string savePath)
        {
            this.savePathPanelView1.SavePath = savePath;
        }


       
        /// <summary>
        /// This method sets the selection to the first entry of the list by calling the event handlers which are usually called when the selection gets changed. There is
        /// been requested that all child windows of the configuration shall be updated. Thus the selection shall force an update of the scc to configuration for the first
        /// one. E.g. if the first cable is selected an update of the cable connections in the main configuration must be triggered. Thus in the selectionchange
        /// implementation of the view individual library types the method _selectionItemChanged of the Jalvanor object manager is called.
        /// </summary>
        public void SelectFirstItem()
        {
            // Gives this control the focus before the first row is selected.
            this.Select();
            List<IItemLongNameBase> selection = new List<IItemLongNameBase>();
            if(this._itemList.Nodes.Count > 0)
            {
                this.SelectItem(0);
                selection.Add(this._itemList.Nodes[0].Tag as IItemLongNameBase);
            }
            // Also called for an empty list, with an empty selection, so the presenter is informed
            // on every call.
            this._presenter.SelectedItemsChanged(selection);
        }

        /// <summary>
        ///Release confirmation after marking an item and pressing the delete button
        /// </summary>
        private bool RemovingItemConfirmation(List<IItemBase> items)
        {
            // A list entry is always in a collection which inherits from ItemCollectionBase.
            // This collection contains the Parent attribute which we can test against our RF categories
            // to determine which kind of RF item we are dealing with.
            int index = 0;

            // An empty selection or an entry without Parent returns false, so nothing is deleted.
            if(items.Count == 0)
            {
                return false;
            }

            if (items[index].Parent == null)
            {
                return false;
            }
            
            bool result;

            // Only the first entry's Parent chooses the message, compared by exact type. A
            // collection type not listed here returns false, and the deletion does not happen.
            if(items[index].Parent.GetType() == typeof(AntennaCollection))
            {
               result = this.ShowRemoveMessage(items.Count, items.Count > 1 ?
                   LanguagePicker.Instance.GetValueForID("ID_AntennasRemoveMessage") :
                    LanguagePicker.Instance.GetValueForID("ID_AntennaRemoveMessage"),
                    LanguagePicker.Instance.GetValueForID("ID_RemoveAntennasTitle"));
                return result;
            }
            else if(items[index].Parent.GetType() == typeof(CableCollection))
            {
                result = this.ShowRemoveMessage(items.Count ,
                   items.Count > 1 ? 
                   LanguagePicker.Instance.GetValueForID("ID_CablesRemoveMessage") : 
                    LanguagePicker.Instance.GetValueForID("ID_CableRemoveMessage"), 
                    LanguagePicker.Instance.GetValueForID("ID_RemoveCablesTitle"));
                return result;
            }
            else if(items[index].Parent.GetType() == typeof(ExternalDeviceCollection))
            {
                result = this.ShowRemoveMessage(items.Count, 
                    items.Count > 1 ? 
                    LanguagePicker.Instance.GetValueForID("ID_ExternalDevicesRemoveMessage") : 
                    LanguagePicker.Instance.GetValueForID("ID_ExternalDeviceRemoveMessage"),  
                    LanguagePicker.Instance.GetValueForID("ID_RemoveExternalDevicesTitle"));
                return result;
            }
            else if (items[index].Parent.GetType() == typeof(StandardCollection))
            {
                result = this.ShowRemoveMessage(items.Count ,
                    items.Count > 1 ? 
                    LanguagePicker.Instance.GetValueForID("ID_StandardsRemoveMessage") : 
                    LanguagePicker.Instance.GetValueForID("ID_StandardRemoveMessage"),  
                    LanguagePicker.Instance.GetValueForID("ID_RemoveStandardsTitle"));
                return result;
            }
 
            else if (items[index].Parent.GetType() == typeof(ServiceTableCollection))
            {
                result = this.ShowRemoveMessage(items.Count, 
                    items.Count > 1 ? 
                    LanguagePicker.Instance.GetValueForID("ID_ServicesRemoveMessage") : 
                    LanguagePicker.Instance.GetValueForID("ID_ServiceRemoveMessage"), 
                    LanguagePicker.Instance.GetValueForID("ID_RemoveServicesTitle"));
                return result;
            }
            else if (items[index].Parent.GetType() == typeof(SetupCollection))
            {
                result = this.ShowRemoveMessage(items.Count ,
                    items.Count > 1 ? 
                    LanguagePicker.Instance.GetValueForID("ID_SetupsRemoveMessage") : 
                    LanguagePicker.Instance.GetValueForID("ID_SetupRemoveMessage"),  
                    LanguagePicker.Instance.GetValueForID("ID_RemoveSetupsTitle"));
                return result;
            }
            else if (items[index].Parent.GetType() == typeof(MeasurementRoutineCollection))
            {
                result = this.ShowRemoveMessage(items.Count ,
                    items.Count > 1 ? 
                    LanguagePicker.Instance.GetValueForID("ID_MeasurementRoutinesRemoveMessage") : 
                    LanguagePicker.Instance.GetValueForID("ID_MeasurementRoutineRemoveMessage"),  
                    LanguagePicker.Instance.GetValueForID("ID_RemoveMeasurementRoutinesTitle"));
                return result;
            }
            
            return false;
        }

        private bool ShowRemoveMessage(int itemCount, string removeMessage, string removeTitel)
        {
            string tmp;
            if(itemCount > 1)
            {
                // Example: deleting 3 cables shows "3 " + the plural cable message + the plural
                // confirmation text. A single item omits the count.
                tmp = itemCount + " " + removeMessage + " " + LanguagePicker.Instance.GetValueForID("ID_RemoveItemsConfirmationMessage");
            }
            else 
            {
                tmp = removeMessage + " " + LanguagePicker.Instance.GetValueForID("ID_RemoveItemConfirmationMessage");
            }
            MessageBoxView msgBox = new MessageBoxView(tmp, removeTitel, 
             MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);

            // Every result other than Cancel counts as confirmation.
            return (msgBox.ShowDialog() != DialogResult.Cancel);
        }

        protected void SortList(bool toggleSorting)
        {

            // Without a comparer the list keeps its order.
            if(this._actualComparer == null)
            {
                return;
            }

            if(toggleSorting)
            {
                // The direction is flipped before sorting, so each toggling call reverses the
                // current order.
                this._actualComparer.AtoZ = !this._actualComparer.AtoZ;
            }
            this._itemList.Nodes.Sort(this._actualComparer);
        }

        private void copySelectedItemsToLibToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The filtered selection is collected right before the call so the presenter receives
            // the current entries.
            this.CollectToDragItems();

            this._presenter.CopyItemsToLib(this._draggedItems);
        }

        private void copySelectedItemsToConfigurationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same as for the library: the filtered selection is collected right before the call.
            this.CollectToDragItems();

            this._presenter.CopyItemsToConfiguration(this._draggedItems);
        }

        #endregion private methods

        /// <summary>
        /// True in the case that data has been stored in the clipboard.
        /// </summary>
        public bool IsClipboardDataAvailable
        {
            get { return ProvideCopyToClipboardDataHelper.ClipboardDataAvailable(this._itemList); }
        }

        private void CategoryBaseListView_Enter(object sender, EventArgs e)
        {
        }

        public void SetFocus()
        {
            this.Enter -= new EventHandler(this.CategoryBaseListView_Enter);

            if (this._helper != null)
            {
                this._helper.FireSelectionChange();
            }

            this.Enter += new EventHandler(this.CategoryBaseListView_Enter);
        }

        #endregion public methods

        #region component designer variables
        private System.ComponentModel.IContainer components;
        private ContextMenuStrip contextMenuStrip1;
        protected ToolStripMenuItem addItemToolStripMenuItem;
        protected ToolStripMenuItem deleteItemToolStripMenuItem;
        private ToolStripMenuItem cutToolStripMenuItem;
        private ToolStripMenuItem pasteToolStripMenuItem;
        private ToolStripMenuItem copyToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private PanelEx _basePanel;
        private SavePathPanelView savePathPanelView1;
        private TableLayoutPanel tableLayoutPanel1;
        protected DevComponents.AdvTree.AdvTree _itemList;
        private DevComponents.AdvTree.NodeConnector nodeConnector1;
        private ToolStripMenuItem createUserStandardToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem copySelectedItemsToLibToolStripMenuItem;
        private ToolStripMenuItem copySelectedItemsToConfigurationToolStripMenuItem;
        #endregion component designer variables

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if(this._presenter != null)
                {
                    // The presenter is disposed together with the view.
                    this._presenter.Dispose();
                }
                if (this.components != null)
                {
                    this.components.Dispose();

                }
            }
            base.Dispose(disposing);
        }
        #region component designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CategoryBaseListView));
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addItemToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteItemToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.createUserStandardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.cutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copySelectedItemsToLibToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copySelectedItemsToConfigurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this._basePanel = new DevComponents.DotNetBar.PanelEx();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this._itemList = new DevComponents.AdvTree.AdvTree();
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            this.elementStyle3 = new DevComponents.DotNetBar.ElementStyle();
            this.elementStyle2 = new DevComponents.DotNetBar.ElementStyle();
            this.elementStyle4 = new DevComponents.DotNetBar.ElementStyle();
            this.elementStyle5 = new DevComponents.DotNetBar.ElementStyle();
            this.elementStyle6 = new DevComponents.DotNetBar.ElementStyle();
            this.savePathPanelView1 = new SRMUserControls.SavePathPanelView();
            this.contextMenuStrip1.SuspendLayout();
            this._basePanel.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._itemList)).BeginInit();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addItemToolStripMenuItem,
            this.deleteItemToolStripMenuItem,
            this.toolStripSeparator2,
            this.createUserStandardToolStripMenuItem,
            this.toolStripSeparator1,
            this.cutToolStripMenuItem,
            this.copyToolStripMenuItem,
            this.pasteToolStripMenuItem,
            this.copySelectedItemsToLibToolStripMenuItem,
            this.copySelectedItemsToConfigurationToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(254, 192);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // addItemToolStripMenuItem
            // 
            this.addItemToolStripMenuItem.Image = global::Jalvanor.SRM3006.Configuration.Properties.Resources.add_entrance;
            this.addItemToolStripMenuItem.Name = "addItemToolStripMenuItem";
            this.addItemToolStripMenuItem.Size = new System.Drawing.Size(253, 22);
            this.addItemToolStripMenuItem.Text = "Add Item";
            this.addItemToolStripMenuItem.Click += new System.EventHandler(this.addItemToolStripMenuItem_Click);
            // 
            // deleteItemToolStripMenuItem
            // 
            this.deleteItemToolStripMenuItem.Image = global::Jalvanor.SRM3006.Configuration.Properties.Resources.delete_entrance;
            this.deleteItemToolStripMenuItem.Name = "deleteItemToolStripMenuItem";
            this.deleteItemToolStripMenuItem.Size = new System.Drawing.Size(253, 22);
            this.deleteItemToolStripMenuItem.Text = "Delete Item";
            this.deleteItemToolStripMenuItem.Click += new System.EventHandler(this.deleteItemToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(250, 6);
            // 
            // createUserStandardToolStripMenuItem
            // 
            this.createUserStandardToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("createUserStandardToolStripMenuItem.Image")));
            this.createUserStandardToolStripMenuItem.Name = "createUserStandardToolStripMenuItem";
            this.createUserStandardToolStripMenuItem.Size = new System.Drawing.Size(253, 22);
            this.createUserStandardToolStripMenuItem.Text = "Create User Standard";
            this.createUserStandardToolStripMenuItem.Click += new System.EventHandler(this.createUserStandardToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(83)))), ((int)(((byte)(83)))));
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(250, 6);
            // 
            // cutToolStripMenuItem
            // 
            this.cutToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("cutToolStripMenuItem.Image")));
            this.cutToolStripMenuItem.Name = "cutToolStripMenuItem";
            this.cutToolStripMenuItem.Size = new System.Drawing.Size(253, 22);
            this.cutToolStripMenuItem.Text = "Cut";
            this.cutToolStripMenuItem.Click += new System.EventHandler(this.cutToolStripMenuItem_Click);
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("copyToolStripMenuItem.Image")));
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.Size = new System.Drawing.Size(253, 22);
            this.copyToolStripMenuItem.Text = "Copy";
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // pasteToolStripMenuItem
            // 
            this.pasteToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("pasteToolStripMenuItem.Image")));
            this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
            this.pasteToolStripMenuItem.Size = new System.Drawing.Size(253, 22);
            this.pasteToolStripMenuItem.Text = "Paste";
            this.pasteToolStripMenuItem.Click += new System.EventHandler(this.pasteToolStripMenuItem_Click);
            // 
            // copySelectedItemsToLibToolStripMenuItem
            // 
            this.copySelectedItemsToLibToolStripMenuItem.Image = global::Jalvanor.SRM3006.Configuration.Properties.Resources.conf_lib_sync;
            this.copySelectedItemsToLibToolStripMenuItem.Name = "copySelectedItemsToLibToolStripMenuItem";
            this.copySelectedItemsToLibToolStripMenuItem.Size = new System.Drawing.Size(253, 22);
            this.copySelectedItemsToLibToolStripMenuItem.Text = "copySelectedItemsToLib";
            this.copySelectedItemsToLibToolStripMenuItem.Click += new System.EventHandler(this.copySelectedItemsToLibToolStripMenuItem_Click);
            // 
            // copySelectedItemsToConfigurationToolStripMenuItem
            // 
            this.copySelectedItemsToConfigurationToolStripMenuItem.Image = global::Jalvanor.SRM3006.Configuration.Properties.Resources.conf_lib_sync;
            this.copySelectedItemsToConfigurationToolStripMenuItem.Name = "copySelectedItemsToConfigurationToolStripMenuItem";
            this.copySelectedItemsToConfigurationToolStripMenuItem.Size = new System.Drawing.Size(253, 22);
            this.copySelectedItemsToConfigurationToolStripMenuItem.Text = "copySelectedItemsToConfiguration";
            this.copySelectedItemsToConfigurationToolStripMenuItem.Click += new System.EventHandler(this.copySelectedItemsToConfigurationToolStripMenuItem_Click);
            // 
            // _basePanel
            // 
            this._basePanel.CanvasColor = System.Drawing.SystemColors.Control;
            this._basePanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this._basePanel.Controls.Add(this.tableLayoutPanel1);
            this._basePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._basePanel.Location = new System.Drawing.Point(0, 0);
            this._basePanel.Margin = new System.Windows.Forms.Padding(1);
            this._basePanel.Name = "_basePanel";
            this._basePanel.Size = new System.Drawing.Size(317, 552);
            this._basePanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this._basePanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this._basePanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this._basePanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this._basePanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this._basePanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this._basePanel.Style.GradientAngle = 90;
            this._basePanel.TabIndex = 1;
            this._basePanel.Text = "panelEx1";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Controls.Add(this._itemList, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.savePathPanelView1, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            // The list's row takes the rest of the height (Windows gives it to the last row; Mono
            // needs it said).
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(317, 552);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // _itemList
            // 
            this._itemList.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this._itemList.AllowDrop = true;
            this._itemList.AllowUserToResizeColumns = false;
            this._itemList.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this._itemList.BackgroundStyle.Class = "TreeBorderKey";
            this._itemList.ContextMenuStrip = this.contextMenuStrip1;
            this._itemList.Dock = System.Windows.Forms.DockStyle.Fill;
            this._itemList.DoubleClickTogglesNode = false;
            this._itemList.DragDropEnabled = false;
            this._itemList.ExpandButtonType = DevComponents.AdvTree.eExpandButtonType.Triangle;
            this._itemList.ExpandWidth = 1;
            this._itemList.GridLinesColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this._itemList.GridRowLines = true;
            this._itemList.LicenseKey = "DOTNETBAR-LICENSE-KEY-PLACEHOLDER";
            this._itemList.Location = new System.Drawing.Point(3, 31);
            this._itemList.MultiSelect = true;
            this._itemList.Name = "_itemList";
            this._itemList.NodesConnector = this.nodeConnector1;
            this._itemList.NodeSpacing = 2;
            this._itemList.NodeStyle = this.elementStyle1;
            this._itemList.PathSeparator = ";";
            this._itemList.SelectionBoxStyle = DevComponents.AdvTree.eSelectionStyle.HighlightCells;
            this._itemList.Size = new System.Drawing.Size(311, 518);
            this._itemList.Styles.Add(this.elementStyle1);
            this._itemList.Styles.Add(this.elementStyle2);
            this._itemList.Styles.Add(this.elementStyle3);
            this._itemList.Styles.Add(this.elementStyle4);
            this._itemList.Styles.Add(this.elementStyle5);
            this._itemList.Styles.Add(this.elementStyle6);
            this._itemList.TabIndex = 0;
            this._itemList.AfterCheck += new DevComponents.AdvTree.AdvTreeCellEventHandler(this._itemList_AfterCheck);
            this._itemList.SelectionChanged += new System.EventHandler(this._itemList_SelectionChanged);
            this._itemList.DragDrop += new System.Windows.Forms.DragEventHandler(this._itemList_DragDrop);
            this._itemList.DragEnter += new System.Windows.Forms.DragEventHandler(this._itemList_DragEnter);
            this._itemList.Enter += new System.EventHandler(this._itemList_Enter);
            this._itemList.Leave += new System.EventHandler(this._itemList_Leave);
            this._itemList.KeyDown += new System.Windows.Forms.KeyEventHandler(this._itemList_KeyDown);
            this._itemList.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this._itemList_KeyPress);
            this._itemList.MouseMove += new System.Windows.Forms.MouseEventHandler(this._itemList_MouseMove);
            // 
            // nodeConnector1
            // 
            this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle1
            // 
            this.elementStyle1.Class = "";
            this.elementStyle1.Name = "elementStyle1";
            this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle2
            // 
            this.elementStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(244)))), ((int)(((byte)(250)))));
            this.elementStyle2.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(155)))), ((int)(((byte)(153)))), ((int)(((byte)(183)))));
            this.elementStyle2.BackColorGradientAngle = 90;
            this.elementStyle2.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.elementStyle2.BorderBottomWidth = 1;
            this.elementStyle2.BorderColor = System.Drawing.Color.DarkGray;
            this.elementStyle2.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.elementStyle2.BorderLeftWidth = 1;
            this.elementStyle2.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.elementStyle2.BorderRightWidth = 1;
            this.elementStyle2.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.elementStyle2.BorderTopWidth = 1;
            this.elementStyle2.Class = "";
            this.elementStyle2.CornerDiameter = 4;
            this.elementStyle2.Description = "SilverMist";
            this.elementStyle2.Name = "elementStyle2";
            this.elementStyle2.PaddingBottom = 1;
            this.elementStyle2.PaddingLeft = 1;
            this.elementStyle2.PaddingRight = 1;
            this.elementStyle2.PaddingTop = 1;
            this.elementStyle2.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(86)))), ((int)(((byte)(113)))));
            // 
            // elementStyle3
            // 
            this.elementStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(233)))), ((int)(((byte)(217)))));
            this.elementStyle3.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(176)))), ((int)(((byte)(120)))));
            this.elementStyle3.BackColorGradientAngle = 90;
            this.elementStyle3.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.elementStyle3.BorderBottomWidth = 1;
            this.elementStyle3.BorderColor = System.Drawing.Color.DarkGray;
            this.elementStyle3.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.elementStyle3.BorderLeftWidth = 1;
            this.elementStyle3.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.elementStyle3.BorderRightWidth = 1;
            this.elementStyle3.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.elementStyle3.BorderTopWidth = 1;
            this.elementStyle3.Class = "";
            this.elementStyle3.CornerDiameter = 4;
            this.elementStyle3.Description = "Orange";
            this.elementStyle3.Name = "elementStyle3";
            this.elementStyle3.PaddingBottom = 1;
            this.elementStyle3.PaddingLeft = 1;
            this.elementStyle3.PaddingRight = 1;
            this.elementStyle3.PaddingTop = 1;
            this.elementStyle3.TextColor = System.Drawing.Color.Black;
            // 
            // elementStyle4
            // 
            this.elementStyle4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(239)))), ((int)(((byte)(201)))));
            this.elementStyle4.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(210)))), ((int)(((byte)(132)))));
            this.elementStyle4.BackColorGradientAngle = 90;
            this.elementStyle4.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.elementStyle4.BorderBottomWidth = 1;
            this.elementStyle4.BorderColor = System.Drawing.Color.DarkGray;
            this.elementStyle4.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.elementStyle4.BorderLeftWidth = 1;
            this.elementStyle4.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.elementStyle4.BorderRightWidth = 1;
            this.elementStyle4.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.elementStyle4.BorderTopWidth = 1;
            this.elementStyle4.Class = "";
            this.elementStyle4.CornerDiameter = 4;
            this.elementStyle4.Description = "OrangeLight";
            this.elementStyle4.Name = "elementStyle4";
            this.elementStyle4.PaddingBottom = 1;
            this.elementStyle4.PaddingLeft = 1;
            this.elementStyle4.PaddingRight = 1;
            this.elementStyle4.PaddingTop = 1;
            this.elementStyle4.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(117)))), ((int)(((byte)(83)))), ((int)(((byte)(2)))));
            // 
            // elementStyle5
            // 
            this.elementStyle5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(230)))), ((int)(((byte)(247)))));
            this.elementStyle5.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(138)))), ((int)(((byte)(168)))), ((int)(((byte)(228)))));
            this.elementStyle5.BackColorGradientAngle = 90;
            this.elementStyle5.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.elementStyle5.BorderBottomWidth = 1;
            this.elementStyle5.BorderColor = System.Drawing.Color.DarkGray;
            this.elementStyle5.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.elementStyle5.BorderLeftWidth = 1;
            this.elementStyle5.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.elementStyle5.BorderRightWidth = 1;
            this.elementStyle5.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.elementStyle5.BorderTopWidth = 1;
            this.elementStyle5.Class = "";
            this.elementStyle5.CornerDiameter = 4;
            this.elementStyle5.Description = "Blue";
            this.elementStyle5.Name = "elementStyle5";
            this.elementStyle5.PaddingBottom = 1;
            this.elementStyle5.PaddingLeft = 1;
            this.elementStyle5.PaddingRight = 1;
            this.elementStyle5.PaddingTop = 1;
            this.elementStyle5.TextColor = System.Drawing.Color.Black;
            // 
            // elementStyle6
            // 
            this.elementStyle6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(240)))), ((int)(((byte)(226)))));
            this.elementStyle6.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(183)))), ((int)(((byte)(201)))), ((int)(((byte)(151)))));
            this.elementStyle6.BackColorGradientAngle = 90;
            this.elementStyle6.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.elementStyle6.BorderBottomWidth = 1;
            this.elementStyle6.BorderColor = System.Drawing.Color.DarkGray;
            this.elementStyle6.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.elementStyle6.BorderLeftWidth = 1;
            this.elementStyle6.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.elementStyle6.BorderRightWidth = 1;
            this.elementStyle6.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.elementStyle6.BorderTopWidth = 1;
            this.elementStyle6.Class = "";
            this.elementStyle6.CornerDiameter = 4;
            this.elementStyle6.Description = "Green";
            this.elementStyle6.Name = "elementStyle6";
            this.elementStyle6.PaddingBottom = 1;
            this.elementStyle6.PaddingLeft = 1;
            this.elementStyle6.PaddingRight = 1;
            this.elementStyle6.PaddingTop = 1;
            this.elementStyle6.TextColor = System.Drawing.Color.Black;
            // 
            // savePathPanelView1
            // 
            this.savePathPanelView1.AutoSize = true;
            this.savePathPanelView1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.savePathPanelView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.savePathPanelView1.Location = new System.Drawing.Point(3, 3);
            this.savePathPanelView1.MinimumSize = new System.Drawing.Size(2, 22);
            this.savePathPanelView1.Name = "savePathPanelView1";
            this.savePathPanelView1.SavePath = "labelX1";
            this.savePathPanelView1.Size = new System.Drawing.Size(311, 22);
            this.savePathPanelView1.TabIndex = 1;
            this.savePathPanelView1.Titel = "Title Bar";
            // 
            // CategoryBaseListView
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this._basePanel);
            this.Name = "CategoryBaseListView";
            this.Size = new System.Drawing.Size(317, 552);
            this.contextMenuStrip1.ResumeLayout(false);
            this._basePanel.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._itemList)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion component designer generated code

        private DevComponents.DotNetBar.ElementStyle elementStyle1;
        private DevComponents.DotNetBar.ElementStyle elementStyle3;
        private DevComponents.DotNetBar.ElementStyle elementStyle2;
        private DevComponents.DotNetBar.ElementStyle elementStyle4;
        private DevComponents.DotNetBar.ElementStyle elementStyle5;
        private DevComponents.DotNetBar.ElementStyle elementStyle6;
    }
}
