// Stand-in for the DotNetBar library (items: BaseItem, ButtonItem, LabelItem, ItemContainer,
// ComboBoxItem, DockContainerItem), written from the callers only. Items are components that
// show themselves through plain Windows Forms controls inside a Bar.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    #region Enums

    /// <summary>Direction in which an ItemContainer lays out its items.</summary>
    public enum eOrientation
    {
        Horizontal,
        Vertical
    }

    /// <summary>Horizontal alignment of the items in an ItemContainer.</summary>
    public enum eHorizontalItemsAlignment
    {
        Left,
        Center,
        Right
    }

    /// <summary>Vertical alignment of the items in an ItemContainer.</summary>
    public enum eVerticalItemsAlignment
    {
        Top,
        Middle,
        Bottom
    }

    #endregion

    #region BaseItem / SubItemsCollection

    /// <summary>
    /// Base of all items. An item keeps its sub items and shows itself through a plain control
    /// (its view) that the hosting Bar or ItemContainer places.
    /// </summary>
    [ToolboxItem(false), DesignTimeVisible(false)]
    public class BaseItem : Component
    {
        #region Fields

        private static ToolTip _toolTip;

        private string _name = string.Empty;
        private string _text = string.Empty;
        private string _tooltip = string.Empty;
        private bool _visible = true;
        private bool _enabled = true;
        private bool _beginGroup;
        private readonly SubItemsCollection _subItems;
        private Control _view;

        #endregion

        /// <summary>Creates an item without sub items.</summary>
        public BaseItem()
        {
            _subItems = new SubItemsCollection(this);
        }

        #region Properties

        /// <summary>Item name.</summary>
        public string Name
        {
            get { return _name; }
            set { _name = value ?? string.Empty; }
        }

        /// <summary>Item text.</summary>
        public virtual string Text
        {
            get { return _text; }
            set
            {
                _text = value ?? string.Empty;
                UpdateView();
                OnTextChanged();
            }
        }

        /// <summary>Tooltip shown over the item.</summary>
        public string Tooltip
        {
            get { return _tooltip; }
            set
            {
                _tooltip = value ?? string.Empty;
                UpdateView();
            }
        }

        /// <summary>Whether the item is shown.</summary>
        public virtual bool Visible
        {
            get { return _visible; }
            set
            {
                _visible = value;
                UpdateView();
                OnVisibleChanged();
            }
        }

        /// <summary>Whether the item reacts to the user.</summary>
        public bool Enabled
        {
            get { return _enabled; }
            set
            {
                _enabled = value;
                UpdateView();
            }
        }

        /// <summary>Whether a group separator precedes the item.</summary>
        public bool BeginGroup
        {
            get { return _beginGroup; }
            set
            {
                _beginGroup = value;
                UpdateView();
            }
        }

        /// <summary>The sub items of this item.</summary>
        public SubItemsCollection SubItems
        {
            get { return _subItems; }
        }

        /// <summary>The item whose SubItems hold this item, if any.</summary>
        [Browsable(false)]
        public BaseItem Parent { get; internal set; }

        /// <summary>The Bar whose Items hold this item, if any.</summary>
        internal Bar OwnerBar { get; set; }

        #endregion

        #region Events

        /// <summary>Raised when the item is clicked.</summary>
        public event EventHandler Click;

        /// <summary>Raises Click as if the user had clicked the item.</summary>
        public void RaiseClick()
        {
            OnClick(EventArgs.Empty);
        }

        /// <summary>Raises Click.</summary>
        protected virtual void OnClick(EventArgs e)
        {
            EventHandler handler = Click;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        #endregion

        #region View

        /// <summary>Rebuilds the view of this item and of its sub items.</summary>
        public void Refresh()
        {
            OnSubItemsChanged();
            UpdateView();
        }

        /// <summary>The control that shows this item; created on first use.</summary>
        internal Control GetView()
        {
            if (_view == null)
            {
                _view = CreateView();
                UpdateView();
            }
            return _view;
        }

        /// <summary>The view, when it exists already.</summary>
        protected Control View
        {
            get { return _view; }
        }

        /// <summary>Creates the control that shows this item.</summary>
        protected virtual Control CreateView()
        {
            Label label = new Label();
            label.AutoSize = true;
            return label;
        }

        /// <summary>Brings the view in line with the item's properties.</summary>
        protected virtual void UpdateView()
        {
            if (_view == null)
            {
                return;
            }
            _view.Visible = _visible;
            _view.Enabled = _enabled;
            Padding margin = _view.Margin;
            _view.Margin = new Padding(_beginGroup ? 10 : 2, margin.Top, margin.Right, margin.Bottom);
            if (ShowsText)
            {
                _view.Text = _text;
            }
            SetToolTip(_view, _tooltip);
        }

        /// <summary>Whether the view shows the item's Text.</summary>
        internal virtual bool ShowsText
        {
            get { return true; }
        }

        /// <summary>Shows a tooltip for a view control.</summary>
        internal static void SetToolTip(Control control, string text)
        {
            if (_toolTip == null)
            {
                _toolTip = new ToolTip();
            }
            _toolTip.SetToolTip(control, string.IsNullOrEmpty(text) ? null : text);
        }

        /// <summary>Called when the sub items collection changed.</summary>
        internal virtual void OnSubItemsChanged()
        {
        }

        /// <summary>Called after the text changed.</summary>
        internal virtual void OnTextChanged()
        {
        }

        /// <summary>Called after Visible changed.</summary>
        internal virtual void OnVisibleChanged()
        {
            if (OwnerBar != null)
            {
                OwnerBar.OnItemVisibleChanged(this);
            }
        }

        #endregion

        /// <summary>Disposes the view with the item.</summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && _view != null && !_view.IsDisposed)
            {
                _view.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// Ordered list of items held by an item (SubItems) or a Bar (Items).
    /// </summary>
    public class SubItemsCollection : Collection<BaseItem>
    {
        private readonly BaseItem _parentItem;
        private readonly Bar _ownerBar;

        internal SubItemsCollection(BaseItem parentItem)
        {
            _parentItem = parentItem;
        }

        internal SubItemsCollection(Bar ownerBar)
        {
            _ownerBar = ownerBar;
        }

        /// <summary>Adds the items in order.</summary>
        public void AddRange(BaseItem[] items)
        {
            foreach (BaseItem item in items)
            {
                Add(item);
            }
        }

        /// <summary>The first item with the given name, or null.</summary>
        public BaseItem this[string name]
        {
            get
            {
                foreach (BaseItem item in this)
                {
                    if (item.Name == name)
                    {
                        return item;
                    }
                }
                return null;
            }
        }

        protected override void InsertItem(int index, BaseItem item)
        {
            base.InsertItem(index, item);
            item.Parent = _parentItem;
            item.OwnerBar = _ownerBar;
            Changed();
        }

        protected override void SetItem(int index, BaseItem item)
        {
            base.SetItem(index, item);
            item.Parent = _parentItem;
            item.OwnerBar = _ownerBar;
            Changed();
        }

        protected override void RemoveItem(int index)
        {
            BaseItem item = this[index];
            base.RemoveItem(index);
            item.Parent = null;
            item.OwnerBar = null;
            Changed();
        }

        protected override void ClearItems()
        {
            foreach (BaseItem item in this)
            {
                item.Parent = null;
                item.OwnerBar = null;
            }
            base.ClearItems();
            Changed();
        }

        private void Changed()
        {
            if (_parentItem != null)
            {
                _parentItem.OnSubItemsChanged();
            }
            if (_ownerBar != null)
            {
                _ownerBar.OnItemsChanged();
            }
        }
    }

    #endregion

    #region ButtonItem

    /// <summary>
    /// A button on a bar. Shown as a flat button with the image above the text; with sub items
    /// a click opens a menu of them.
    /// </summary>
    public class ButtonItem : BaseItem
    {
        private Image _image;
        private bool _checked;
        private bool _stretch;
        private Color _foreColor = Color.Empty;
        private ContextMenuStrip _menu;

        /// <summary>Image shown above the text.</summary>
        public Image Image
        {
            get { return _image; }
            set
            {
                _image = value;
                UpdateView();
            }
        }

        /// <summary>Checked (pressed) state.</summary>
        public bool Checked
        {
            get { return _checked; }
            set
            {
                _checked = value;
                UpdateView();
            }
        }

        /// <summary>Text colour; Empty takes the bar's colour.</summary>
        public Color ForeColor
        {
            get { return _foreColor; }
            set
            {
                _foreColor = value;
                UpdateView();
            }
        }

        /// <summary>Whether the button stretches; kept for the designer.</summary>
        public bool Stretch
        {
            get { return _stretch; }
            set { _stretch = value; }
        }

        /// <summary>Raised when the mouse enters the button.</summary>
        public event EventHandler MouseEnter;

        /// <summary>Raised when the mouse leaves the button.</summary>
        public event EventHandler MouseLeave;

        protected override Control CreateView()
        {
            Button button = new Button();
            button.FlatStyle = FlatStyle.Flat;
            button.FlatAppearance.BorderSize = 0;
            button.AutoSize = true;
            button.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            button.TextImageRelation = TextImageRelation.ImageAboveText;
            button.UseVisualStyleBackColor = false;
            button.BackColor = Color.Transparent;
            button.TabStop = false;
            button.Padding = new Padding(0);
            button.Margin = new Padding(1);
            button.Click += delegate { OnViewClick(); };
            button.MouseEnter += delegate { EventHandler h = MouseEnter; if (h != null) { h(this, EventArgs.Empty); } };
            button.MouseLeave += delegate { EventHandler h = MouseLeave; if (h != null) { h(this, EventArgs.Empty); } };
            return button;
        }

        protected override void UpdateView()
        {
            base.UpdateView();
            Button button = View as Button;
            if (button == null)
            {
                return;
            }
            button.Image = _image;
            button.BackColor = _checked ? Color.FromArgb(255, 213, 140) : Color.Transparent;
            button.FlatAppearance.BorderSize = _checked ? 1 : 0;
            if (!_foreColor.IsEmpty)
            {
                button.ForeColor = _foreColor;
            }
            else
            {
                button.ResetForeColor();
            }
        }

        /// <summary>A click on the view: opens the sub item menu if any, then raises Click.</summary>
        private void OnViewClick()
        {
            if (SubItems.Count > 0 && View != null)
            {
                ShowSubItemMenu();
            }
            OnClick(EventArgs.Empty);
        }

        private void ShowSubItemMenu()
        {
            if (_menu == null)
            {
                _menu = new ContextMenuStrip();
            }
            _menu.Items.Clear();
            foreach (BaseItem sub in SubItems)
            {
                if (!sub.Visible)
                {
                    continue;
                }
                BaseItem target = sub;
                ButtonItem subButton = sub as ButtonItem;
                ToolStripMenuItem menuItem = new ToolStripMenuItem(sub.Text);
                menuItem.Enabled = sub.Enabled;
                if (subButton != null)
                {
                    menuItem.Image = subButton.Image;
                    menuItem.Checked = subButton.Checked;
                }
                menuItem.Click += delegate { target.RaiseClick(); };
                _menu.Items.Add(menuItem);
            }
            _menu.Show(View, new Point(0, View.Height));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _menu != null)
            {
                _menu.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    #endregion

    #region LabelItem

    /// <summary>A text label on a bar.</summary>
    public class LabelItem : BaseItem
    {
        private Color _foreColor = Color.Empty;
        private int _paddingLeft;
        private int _paddingRight;
        private int _width;
        private StringAlignment _textAlignment = StringAlignment.Near;
        private AccessibleRole _accessibleRole = AccessibleRole.Default;

        /// <summary>Text colour.</summary>
        public Color ForeColor
        {
            get { return _foreColor; }
            set { _foreColor = value; UpdateView(); }
        }

        /// <summary>Space left of the text.</summary>
        public int PaddingLeft
        {
            get { return _paddingLeft; }
            set { _paddingLeft = value; UpdateView(); }
        }

        /// <summary>Space right of the text.</summary>
        public int PaddingRight
        {
            get { return _paddingRight; }
            set { _paddingRight = value; UpdateView(); }
        }

        /// <summary>Fixed width; 0 sizes the label to its text.</summary>
        public int Width
        {
            get { return _width; }
            set { _width = value; UpdateView(); }
        }

        /// <summary>Horizontal text alignment.</summary>
        public StringAlignment TextAlignment
        {
            get { return _textAlignment; }
            set { _textAlignment = value; UpdateView(); }
        }

        /// <summary>Accessible role of the label.</summary>
        public AccessibleRole AccessibleRole
        {
            get { return _accessibleRole; }
            set { _accessibleRole = value; UpdateView(); }
        }

        protected override void UpdateView()
        {
            base.UpdateView();
            Label label = View as Label;
            if (label == null)
            {
                return;
            }
            label.Padding = new Padding(_paddingLeft, 0, _paddingRight, 0);
            label.AccessibleRole = _accessibleRole;
            if (!_foreColor.IsEmpty)
            {
                label.ForeColor = _foreColor;
            }
            if (_width > 0)
            {
                label.AutoSize = false;
                label.Width = _width;
            }
            else
            {
                label.AutoSize = true;
            }
            switch (_textAlignment)
            {
                case StringAlignment.Center:
                    label.TextAlign = ContentAlignment.MiddleCenter;
                    break;
                case StringAlignment.Far:
                    label.TextAlign = ContentAlignment.MiddleRight;
                    break;
                default:
                    label.TextAlign = ContentAlignment.MiddleLeft;
                    break;
            }
        }
    }

    #endregion

    #region ItemContainer

    /// <summary>
    /// Groups items in a row or a column (a flow panel).
    /// </summary>
    public class ItemContainer : BaseItem
    {
        private eOrientation _layoutOrientation = eOrientation.Horizontal;
        private eHorizontalItemsAlignment _horizontalItemAlignment = eHorizontalItemsAlignment.Left;
        private eVerticalItemsAlignment _verticalItemAlignment = eVerticalItemsAlignment.Top;
        private readonly ElementStyle _backgroundStyle = new ElementStyle();

        /// <summary>Row (Horizontal) or column (Vertical) layout.</summary>
        public eOrientation LayoutOrientation
        {
            get { return _layoutOrientation; }
            set { _layoutOrientation = value; UpdateView(); }
        }

        /// <summary>Horizontal alignment of the items.</summary>
        public eHorizontalItemsAlignment HorizontalItemAlignment
        {
            get { return _horizontalItemAlignment; }
            set { _horizontalItemAlignment = value; OnSubItemsChanged(); }
        }

        /// <summary>Vertical alignment of the items.</summary>
        public eVerticalItemsAlignment VerticalItemAlignment
        {
            get { return _verticalItemAlignment; }
            set { _verticalItemAlignment = value; }
        }

        /// <summary>Background style (its Class is kept).</summary>
        public ElementStyle BackgroundStyle
        {
            get { return _backgroundStyle; }
        }

        internal override bool ShowsText
        {
            get { return false; }
        }

        protected override Control CreateView()
        {
            FlowLayoutPanel panel = new FlowLayoutPanel();
            panel.AutoSize = true;
            panel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            panel.WrapContents = false;
            panel.Margin = new Padding(2, 0, 2, 0);
            panel.Padding = new Padding(0);
            return panel;
        }

        protected override void UpdateView()
        {
            base.UpdateView();
            FlowLayoutPanel panel = View as FlowLayoutPanel;
            if (panel == null)
            {
                return;
            }
            panel.FlowDirection = _layoutOrientation == eOrientation.Vertical ? FlowDirection.TopDown : FlowDirection.LeftToRight;
            if (panel.Controls.Count != SubItems.Count)
            {
                OnSubItemsChanged();
            }
        }

        internal override void OnSubItemsChanged()
        {
            FlowLayoutPanel panel = View as FlowLayoutPanel;
            if (panel == null)
            {
                return;
            }
            panel.SuspendLayout();
            panel.Controls.Clear();
            foreach (BaseItem item in SubItems)
            {
                Control view = item.GetView();
                view.Anchor = _horizontalItemAlignment == eHorizontalItemsAlignment.Center ? AnchorStyles.None : AnchorStyles.Left | AnchorStyles.Top;
                panel.Controls.Add(view);
            }
            panel.ResumeLayout(true);
        }
    }

    #endregion

    #region ComboBoxItem

    /// <summary>
    /// A drop-down list on a bar; the list is a real ComboBox.
    /// </summary>
    public class ComboBoxItem : BaseItem
    {
        private readonly ComboBox _comboBox;
        private string _caption = string.Empty;

        /// <summary>Creates the item with an empty list.</summary>
        public ComboBoxItem()
        {
            _comboBox = new ItemComboBox();
            _comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            _comboBox.Width = 100;
            _comboBox.SelectedIndexChanged += delegate { EventHandler h = SelectedIndexChanged; if (h != null) { h(this, EventArgs.Empty); } };
            _comboBox.DropDown += delegate { OnExpandChange(); };
            _comboBox.DropDownClosed += delegate { OnExpandChange(); };
        }

        /// <summary>Caption of the item.</summary>
        public string Caption
        {
            get { return _caption; }
            set { _caption = value ?? string.Empty; }
        }

        /// <summary>Width of the list box.</summary>
        public int ComboWidth
        {
            get { return _comboBox.Width; }
            set { _comboBox.Width = value; }
        }

        /// <summary>Height of the drop-down.</summary>
        public int DropDownHeight
        {
            get { return _comboBox.DropDownHeight; }
            set { _comboBox.DropDownHeight = value; }
        }

        /// <summary>Height of an entry.</summary>
        public int ItemHeight
        {
            get { return _comboBox.ItemHeight; }
            set { _comboBox.ItemHeight = value; }
        }

        /// <summary>The entries.</summary>
        public ComboBox.ObjectCollection Items
        {
            get { return _comboBox.Items; }
        }

        /// <summary>Index of the selected entry, -1 for none.</summary>
        public int SelectedIndex
        {
            get { return _comboBox.SelectedIndex; }
            set { _comboBox.SelectedIndex = value; }
        }

        /// <summary>The selected entry.</summary>
        public object SelectedItem
        {
            get { return _comboBox.SelectedItem; }
            set { _comboBox.SelectedItem = value; }
        }

        /// <summary>Raised when the selected entry changes.</summary>
        public event EventHandler SelectedIndexChanged;

        /// <summary>Raised when the drop-down opens or closes.</summary>
        public event EventHandler ExpandChange;

        /// <summary>Gives the list the input focus.</summary>
        public void Focus()
        {
            _comboBox.Focus();
        }

        private void OnExpandChange()
        {
            EventHandler handler = ExpandChange;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        internal override bool ShowsText
        {
            get { return false; }
        }

        protected override Control CreateView()
        {
            return _comboBox;
        }

        /// <summary>
        /// The list box of the item. It keeps the width the item is given (ComboWidth) when the
        /// view that holds the bar scales its controls to another font size.
        /// </summary>
        private class ItemComboBox : ComboBox
        {
            protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
            {
                base.ScaleControl(factor, specified & ~BoundsSpecified.Width);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && !_comboBox.IsDisposed)
            {
                _comboBox.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    #endregion

    #region DockContainerItem

    /// <summary>
    /// A tab of a dock-container Bar; shows its Control while selected.
    /// </summary>
    public class DockContainerItem : BaseItem
    {
        private Control _control;
        private bool _selected;

        /// <summary>Creates an unnamed tab.</summary>
        public DockContainerItem()
        {
        }

        /// <summary>Creates a tab with the given name.</summary>
        public DockContainerItem(string name)
        {
            Name = name;
        }

        /// <summary>The control shown while the tab is selected.</summary>
        public Control Control
        {
            get { return _control; }
            set
            {
                _control = value;
                if (OwnerBar != null)
                {
                    OwnerBar.OnItemsChanged();
                }
            }
        }

        /// <summary>Size when floating; kept.</summary>
        public Size DefaultFloatingSize { get; set; }

        /// <summary>Whether layout updates are held back.</summary>
        public bool SuspendLayout { get; set; }

        /// <summary>Whether this is the selected tab of its bar.</summary>
        public bool Selected
        {
            get { return _selected; }
            set
            {
                if (value && OwnerBar != null)
                {
                    OwnerBar.SelectDockTab(this);
                }
                else
                {
                    _selected = value;
                }
            }
        }

        internal void SetSelected(bool selected)
        {
            _selected = selected;
        }

        protected override Control CreateView()
        {
            return null;
        }

        internal override void OnTextChanged()
        {
            if (OwnerBar != null)
            {
                OwnerBar.OnItemTextChanged(this);
            }
        }
    }

    #endregion
}
