// Stand-in for the DotNetBar library's AdvTree (tree/list with columns, cells and check boxes),
// written from the callers only. The tree is owner-drawn: a header row for the columns, one row
// per visible node, cell 0 indented by level, and plain scroll bars.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace DevComponents.AdvTree
{
    #region Enums, event data and handlers

    /// <summary>What caused a tree action.</summary>
    public enum eTreeAction
    {
        Code,
        Mouse,
        Keyboard
    }

    /// <summary>How selected nodes are marked.</summary>
    public enum eSelectionStyle
    {
        HighlightCells,
        FullRowSelect
    }

    /// <summary>Look of the expand button.</summary>
    public enum eExpandButtonType
    {
        Rectangle,
        Triangle
    }

    /// <summary>Data of the cell events.</summary>
    public class AdvTreeCellEventArgs : EventArgs
    {
        /// <summary>Creates the data.</summary>
        public AdvTreeCellEventArgs(eTreeAction action, Cell cell)
        {
            Action = action;
            Cell = cell;
        }

        /// <summary>What caused the change.</summary>
        public eTreeAction Action { get; private set; }

        /// <summary>The cell.</summary>
        public Cell Cell { get; private set; }
    }

    /// <summary>Data of BeforeCheck; Cancel keeps the check state.</summary>
    public class AdvTreeCellBeforeCheckEventArgs : AdvTreeCellEventArgs
    {
        /// <summary>Creates the data.</summary>
        public AdvTreeCellBeforeCheckEventArgs(eTreeAction action, Cell cell)
            : base(action, cell)
        {
        }

        /// <summary>Set to true to keep the check state.</summary>
        public bool Cancel { get; set; }
    }

    /// <summary>Data of the node events.</summary>
    public class AdvTreeNodeEventArgs : EventArgs
    {
        /// <summary>Creates the data.</summary>
        public AdvTreeNodeEventArgs(eTreeAction action, Node node)
        {
            Action = action;
            Node = node;
        }

        /// <summary>What caused the event.</summary>
        public eTreeAction Action { get; private set; }

        /// <summary>The node.</summary>
        public Node Node { get; private set; }
    }

    /// <summary>Handler of the cell events.</summary>
    public delegate void AdvTreeCellEventHandler(object sender, AdvTreeCellEventArgs e);

    /// <summary>Handler of BeforeCheck.</summary>
    public delegate void AdvTreeCellBeforeCheckEventHandler(object sender, AdvTreeCellBeforeCheckEventArgs e);

    /// <summary>Handler of the node events.</summary>
    public delegate void AdvTreeNodeEventHandler(object sender, AdvTreeNodeEventArgs e);

    #endregion

    #region Small parts

    /// <summary>Lines between nodes; kept.</summary>
    [ToolboxItem(false)]
    public class NodeConnector : Component
    {
        /// <summary>Line colour.</summary>
        public Color LineColor { get; set; }
    }

    /// <summary>Styles known to a tree.</summary>
    public class ElementStyleCollection : Collection<ElementStyle>
    {
    }

    /// <summary>Width of a column: Relative (percent of the free width), AutoSize or Absolute pixels.</summary>
    public class ColumnWidth
    {
        private int _absolute = 100;
        private bool _autoSize;
        private int _relative;

        internal ColumnHeader Owner { get; set; }

        /// <summary>Width in pixels.</summary>
        public int Absolute
        {
            get { return _absolute; }
            set { _absolute = value; Changed(); }
        }

        /// <summary>Whether the width follows the widest cell.</summary>
        public bool AutoSize
        {
            get { return _autoSize; }
            set { _autoSize = value; Changed(); }
        }

        /// <summary>Percent of the width left over by the other columns; 0 for none.</summary>
        public int Relative
        {
            get { return _relative; }
            set { _relative = value; Changed(); }
        }

        private void Changed()
        {
            if (Owner != null && Owner.Tree != null)
            {
                Owner.Tree.InvalidateContent();
            }
        }
    }

    /// <summary>A column of the tree.</summary>
    [ToolboxItem(false), DesignTimeVisible(false)]
    public class ColumnHeader : Component
    {
        private readonly ColumnWidth _width = new ColumnWidth();
        private string _text = string.Empty;

        /// <summary>Creates a column.</summary>
        public ColumnHeader()
        {
            _width.Owner = this;
            Name = string.Empty;
            Editable = true;
        }

        /// <summary>Creates a column with a header text.</summary>
        public ColumnHeader(string text)
            : this()
        {
            Text = text;
        }

        /// <summary>Column name.</summary>
        public string Name { get; set; }

        /// <summary>Header text.</summary>
        public string Text
        {
            get { return _text; }
            set
            {
                _text = value ?? string.Empty;
                if (Tree != null)
                {
                    Tree.InvalidateContent();
                }
            }
        }

        /// <summary>Whether the cells may be edited; kept (cells are not edited in place).</summary>
        public bool Editable { get; set; }

        /// <summary>Smallest width in pixels.</summary>
        public int MinimumWidth { get; set; }

        /// <summary>Width of the column.</summary>
        public ColumnWidth Width
        {
            get { return _width; }
        }

        /// <summary>Raised when the header is clicked.</summary>
        public event EventHandler Click;

        internal AdvTree Tree { get; set; }

        internal void OnClick()
        {
            EventHandler handler = Click;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>The columns of a tree.</summary>
    public class ColumnHeaderCollection : Collection<ColumnHeader>
    {
        private readonly AdvTree _tree;

        internal ColumnHeaderCollection(AdvTree tree)
        {
            _tree = tree;
        }

        protected override void InsertItem(int index, ColumnHeader item)
        {
            base.InsertItem(index, item);
            item.Tree = _tree;
            _tree.InvalidateContent();
        }

        protected override void SetItem(int index, ColumnHeader item)
        {
            base.SetItem(index, item);
            item.Tree = _tree;
            _tree.InvalidateContent();
        }

        protected override void RemoveItem(int index)
        {
            this[index].Tree = null;
            base.RemoveItem(index);
            _tree.InvalidateContent();
        }

        protected override void ClearItems()
        {
            foreach (ColumnHeader column in this)
            {
                column.Tree = null;
            }
            base.ClearItems();
            _tree.InvalidateContent();
        }
    }

    #endregion

    #region Cell

    /// <summary>One cell of a node; cell 0 holds the node's own text.</summary>
    [ToolboxItem(false), DesignTimeVisible(false)]
    public class Cell : Component
    {
        private string _text = string.Empty;
        private bool _checked;
        private bool _checkBoxVisible;
        private bool _enabled = true;

        /// <summary>Creates an empty cell.</summary>
        public Cell()
        {
        }

        /// <summary>Creates a cell with text.</summary>
        public Cell(string text)
        {
            Text = text;
        }

        /// <summary>Cell text.</summary>
        public string Text
        {
            get { return _text; }
            set
            {
                _text = value ?? string.Empty;
                Invalidate();
            }
        }

        /// <summary>Whether a check box is shown before the text.</summary>
        public bool CheckBoxVisible
        {
            get { return _checkBoxVisible; }
            set
            {
                _checkBoxVisible = value;
                Invalidate();
            }
        }

        /// <summary>Check state; setting it from code raises BeforeCheck and AfterCheck.</summary>
        public bool Checked
        {
            get { return _checked; }
            set { SetChecked(value, eTreeAction.Code); }
        }

        /// <summary>Whether the user may change the check box.</summary>
        public bool Enabled
        {
            get { return _enabled; }
            set
            {
                _enabled = value;
                Invalidate();
            }
        }

        /// <summary>The node that holds the cell.</summary>
        [Browsable(false)]
        public Node Parent { get; internal set; }

        /// <summary>
        /// Changes the check state: BeforeCheck may cancel, AfterCheck follows. No events when the
        /// state stays the same.
        /// </summary>
        internal void SetChecked(bool value, eTreeAction action)
        {
            if (_checked == value)
            {
                return;
            }
            AdvTree tree = Parent != null ? Parent.TreeControl : null;
            if (tree != null && !tree.OnBeforeCheck(this, action))
            {
                return;
            }
            _checked = value;
            Invalidate();
            if (tree != null)
            {
                tree.OnAfterCheck(this, action);
            }
        }

        private void Invalidate()
        {
            if (Parent != null && Parent.TreeControl != null)
            {
                Parent.TreeControl.InvalidateContent();
            }
        }
    }

    /// <summary>The cells of a node.</summary>
    public class CellCollection : Collection<Cell>
    {
        private readonly Node _node;

        internal CellCollection(Node node)
        {
            _node = node;
        }

        protected override void InsertItem(int index, Cell item)
        {
            base.InsertItem(index, item);
            item.Parent = _node;
            _node.Invalidate();
        }

        protected override void SetItem(int index, Cell item)
        {
            base.SetItem(index, item);
            item.Parent = _node;
            _node.Invalidate();
        }

        protected override void RemoveItem(int index)
        {
            this[index].Parent = null;
            base.RemoveItem(index);
            _node.Invalidate();
        }

        protected override void ClearItems()
        {
            foreach (Cell cell in this)
            {
                cell.Parent = null;
            }
            base.ClearItems();
            _node.Invalidate();
        }
    }

    #endregion

    #region Node

    /// <summary>
    /// A row of the tree. Cells[0] carries the node's Text and check box; further cells fill the
    /// further columns.
    /// </summary>
    [ToolboxItem(false), DesignTimeVisible(false)]
    public class Node : Component
    {
        private readonly CellCollection _cells;
        private readonly NodeCollection _nodes;
        private bool _expanded;
        private ElementStyle _style;

        /// <summary>Creates a node with one empty cell.</summary>
        public Node()
        {
            _cells = new CellCollection(this);
            _cells.Add(new Cell());
            _nodes = new NodeCollection(this);
            Name = string.Empty;
            Editable = true;
        }

        #region Properties

        /// <summary>Node name.</summary>
        public string Name { get; set; }

        /// <summary>The text of cell 0.</summary>
        public string Text
        {
            get { return _cells.Count > 0 ? _cells[0].Text : string.Empty; }
            set
            {
                if (_cells.Count == 0)
                {
                    _cells.Add(new Cell());
                }
                _cells[0].Text = value;
            }
        }

        /// <summary>Any object the caller attaches.</summary>
        public object Tag { get; set; }

        /// <summary>The cells; cell 0 is the node's own.</summary>
        public CellCollection Cells
        {
            get { return _cells; }
        }

        /// <summary>Child nodes.</summary>
        public NodeCollection Nodes
        {
            get { return _nodes; }
        }

        /// <summary>The parent node, null for a top-level node.</summary>
        [Browsable(false)]
        public Node Parent { get; internal set; }

        /// <summary>Whether the children are shown.</summary>
        public bool Expanded
        {
            get { return _expanded; }
            set
            {
                _expanded = value;
                Invalidate();
            }
        }

        /// <summary>Whether cell 0 shows a check box.</summary>
        public bool CheckBoxVisible
        {
            get { return _cells.Count > 0 && _cells[0].CheckBoxVisible; }
            set
            {
                if (_cells.Count > 0)
                {
                    _cells[0].CheckBoxVisible = value;
                }
            }
        }

        /// <summary>Whether the node may be edited; kept.</summary>
        public bool Editable { get; set; }

        /// <summary>Style of the node; null takes the tree's NodeStyle.</summary>
        public ElementStyle Style
        {
            get { return _style; }
            set
            {
                _style = value;
                Invalidate();
            }
        }

        /// <summary>The tree that shows the node.</summary>
        internal AdvTree TreeControl
        {
            get
            {
                Node top = this;
                while (top.Parent != null)
                {
                    top = top.Parent;
                }
                return top.OwnerTree;
            }
        }

        /// <summary>Position in the parent's collection, -1 when not in one.</summary>
        internal int Index
        {
            get
            {
                if (Parent != null)
                {
                    return Parent.Nodes.IndexOf(this);
                }
                return OwnerTree != null ? OwnerTree.Nodes.IndexOf(this) : -1;
            }
        }

        /// <summary>Tree that holds this node as a top-level node.</summary>
        internal AdvTree OwnerTree { get; set; }

        /// <summary>Number of parents above the node.</summary>
        internal int Level
        {
            get
            {
                int level = 0;
                for (Node n = Parent; n != null; n = n.Parent)
                {
                    level++;
                }
                return level;
            }
        }

        #endregion

        /// <summary>Sets the check state of cell 0 with the given cause.</summary>
        public void SetChecked(bool value, eTreeAction action)
        {
            if (_cells.Count > 0)
            {
                _cells[0].SetChecked(value, action);
            }
        }

        internal void Invalidate()
        {
            AdvTree tree = TreeControl;
            if (tree != null)
            {
                tree.InvalidateContent();
            }
        }

        public override string ToString()
        {
            return Text;
        }
    }

    /// <summary>
    /// Ordered nodes: the top-level nodes of a tree, the children of a node, or the tree's
    /// selected nodes.
    /// </summary>
    public class NodeCollection : Collection<Node>
    {
        private readonly AdvTree _tree;
        private readonly Node _parent;
        private readonly bool _isSelection;

        internal NodeCollection(AdvTree tree, bool isSelection)
        {
            _tree = tree;
            _isSelection = isSelection;
        }

        internal NodeCollection(Node parent)
        {
            _parent = parent;
        }

        /// <summary>Adds a node; for the selection this selects it.</summary>
        public void Add(Node node, eTreeAction action)
        {
            if (_isSelection)
            {
                _tree.AddToSelection(node, action);
            }
            else
            {
                Add(node);
            }
        }

        /// <summary>Adds the nodes in order.</summary>
        public void AddRange(Node[] nodes)
        {
            foreach (Node node in nodes)
            {
                Add(node);
            }
        }

        /// <summary>Sorts the nodes with the comparer (which receives Node objects).</summary>
        public void Sort(IComparer comparer)
        {
            List<Node> list = (List<Node>)Items;
            list.Sort(delegate(Node x, Node y) { return comparer.Compare(x, y); });
            Changed(null, false);
        }

        /// <summary>Replaces the content of the selection without notifications.</summary>
        internal void ReplaceSilently(List<Node> nodes)
        {
            Items.Clear();
            foreach (Node node in nodes)
            {
                Items.Add(node);
            }
        }

        protected override void InsertItem(int index, Node item)
        {
            if (_isSelection)
            {
                if (Contains(item))
                {
                    return;
                }
                base.InsertItem(index, item);
                _tree.OnSelectionCollectionChanged(eTreeAction.Code);
                return;
            }
            base.InsertItem(index, item);
            Attach(item);
            Changed(null, false);
        }

        protected override void SetItem(int index, Node item)
        {
            Node old = this[index];
            base.SetItem(index, item);
            if (_isSelection)
            {
                _tree.OnSelectionCollectionChanged(eTreeAction.Code);
                return;
            }
            Detach(old);
            Attach(item);
            Changed(old, true);
        }

        protected override void RemoveItem(int index)
        {
            Node old = this[index];
            base.RemoveItem(index);
            if (_isSelection)
            {
                _tree.OnSelectionCollectionChanged(eTreeAction.Code);
                return;
            }
            Detach(old);
            Changed(old, true);
        }

        protected override void ClearItems()
        {
            if (_isSelection)
            {
                if (Count == 0)
                {
                    return;
                }
                base.ClearItems();
                _tree.OnSelectionCollectionChanged(eTreeAction.Code);
                return;
            }
            List<Node> old = new List<Node>(this);
            base.ClearItems();
            foreach (Node node in old)
            {
                Detach(node);
            }
            AdvTree tree = Tree;
            if (tree != null)
            {
                tree.OnNodesRemoved(old);
            }
            Changed(null, false);
        }

        private AdvTree Tree
        {
            get { return _parent != null ? _parent.TreeControl : _tree; }
        }

        private void Attach(Node node)
        {
            node.Parent = _parent;
            node.OwnerTree = _parent == null ? _tree : null;
        }

        private static void Detach(Node node)
        {
            node.Parent = null;
            node.OwnerTree = null;
        }

        private void Changed(Node removed, bool wasRemoved)
        {
            AdvTree tree = Tree;
            if (tree == null)
            {
                return;
            }
            if (wasRemoved && removed != null)
            {
                tree.OnNodesRemoved(new List<Node> { removed });
            }
            tree.InvalidateContent();
        }
    }

    #endregion

    #region AdvTree

    /// <summary>
    /// Tree and multi-column list. Shows the columns' headers, one row per visible node, check
    /// boxes of cells, and keeps a (multi-)selection.
    /// </summary>
    public class AdvTree : Control, ISupportInitialize
    {
        #region Fields

        private const int IndentWidth = 16;
        private const int CheckBoxSize = 13;
        private const int CellPadding = 3;

        private readonly NodeCollection _nodes;
        private readonly NodeCollection _selectedNodes;
        private readonly ColumnHeaderCollection _columns;
        private readonly ElementStyleCollection _styles = new ElementStyleCollection();
        private readonly ElementStyle _backgroundStyle = new ElementStyle();
        private readonly VScrollBar _vScroll;
        private readonly HScrollBar _hScroll;
        private readonly List<Node> _rows = new List<Node>();

        private Node _selectedNode;
        private bool _dirty = true;
        private int[] _columnWidths;
        private int _columnWidthsFor;
        private Node _anchorNode;
        private bool _initializing;
        private bool _suspendPaint;
        private bool _hScrollBarVisible = true;
        private int _expandWidth = 12;
        private int _nodeSpacing;
        private bool _multiSelect;
        private bool _selectionBox = true;
        private eSelectionStyle _selectionBoxStyle = eSelectionStyle.HighlightCells;

        #endregion

        /// <summary>Creates an empty tree.</summary>
        public AdvTree()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw
                | ControlStyles.UserPaint | ControlStyles.Selectable, true);
            _nodes = new NodeCollection(this, false);
            _selectedNodes = new NodeCollection(this, true);
            _columns = new ColumnHeaderCollection(this);
            BackColor = SystemColors.Window;
            DoubleClickTogglesNode = true;
            GridLinesColor = Color.FromArgb(224, 224, 224);
            SelectionFocusAware = true;
            PathSeparator = "\\";
            TabStop = true;

            _vScroll = new VScrollBar();
            _vScroll.Dock = DockStyle.Right;
            _vScroll.Visible = false;
            _vScroll.ValueChanged += delegate { Invalidate(); };
            _hScroll = new HScrollBar();
            _hScroll.Dock = DockStyle.Bottom;
            _hScroll.Visible = false;
            _hScroll.ValueChanged += delegate { Invalidate(); };
            Controls.Add(_vScroll);
            Controls.Add(_hScroll);
        }

        #region Properties

        /// <summary>Top-level nodes.</summary>
        public NodeCollection Nodes
        {
            get { return _nodes; }
        }

        /// <summary>Columns; without columns the tree shows one column of node texts.</summary>
        public ColumnHeaderCollection Columns
        {
            get { return _columns; }
        }

        /// <summary>Selected nodes, in selection order.</summary>
        [Browsable(false)]
        public NodeCollection SelectedNodes
        {
            get { return _selectedNodes; }
        }

        /// <summary>The node selected last, or null.</summary>
        [Browsable(false)]
        public Node SelectedNode
        {
            get { return _selectedNode; }
        }

        /// <summary>Index of the selected node in its collection, -1 for none.</summary>
        [Browsable(false)]
        public int SelectedIndex
        {
            get { return _selectedNode != null ? _selectedNode.Index : -1; }
        }

        /// <summary>Styles known to the tree.</summary>
        public ElementStyleCollection Styles
        {
            get { return _styles; }
        }

        /// <summary>Default style of the nodes (its TextColor is used).</summary>
        public ElementStyle NodeStyle { get; set; }

        /// <summary>Background style; kept.</summary>
        public ElementStyle BackgroundStyle
        {
            get { return _backgroundStyle; }
        }

        /// <summary>Whether several nodes may be selected.</summary>
        public bool MultiSelect
        {
            get { return _multiSelect; }
            set { _multiSelect = value; }
        }

        /// <summary>Whether the selection is drawn.</summary>
        public bool SelectionBox
        {
            get { return _selectionBox; }
            set { _selectionBox = value; Invalidate(); }
        }

        /// <summary>Whole-row or cell highlighting of the selection.</summary>
        public eSelectionStyle SelectionBoxStyle
        {
            get { return _selectionBoxStyle; }
            set { _selectionBoxStyle = value; Invalidate(); }
        }

        /// <summary>Whether the selection is drawn paler without focus.</summary>
        public bool SelectionFocusAware { get; set; }

        /// <summary>Width of the expand button area.</summary>
        public int ExpandWidth
        {
            get { return _expandWidth; }
            set { _expandWidth = Math.Max(0, value); InvalidateContent(); }
        }

        /// <summary>Look of the expand button; kept (a triangle is drawn).</summary>
        public eExpandButtonType ExpandButtonType { get; set; }

        /// <summary>Extra space between rows.</summary>
        public int NodeSpacing
        {
            get { return _nodeSpacing; }
            set { _nodeSpacing = Math.Max(0, value); InvalidateContent(); }
        }

        /// <summary>Whether a double click expands or collapses a node.</summary>
        public bool DoubleClickTogglesNode { get; set; }

        /// <summary>Whether nodes may be dragged inside the tree; kept (no node dragging).</summary>
        public bool DragDropEnabled { get; set; }

        /// <summary>Whether columns may be resized by the user; kept.</summary>
        public bool AllowUserToResizeColumns { get; set; }

        /// <summary>Whether lines are drawn between rows.</summary>
        public bool GridRowLines { get; set; }

        /// <summary>Colour of the row lines.</summary>
        public Color GridLinesColor { get; set; }

        /// <summary>Whether the horizontal scroll bar may show.</summary>
        public bool HScrollBarVisible
        {
            get { return _hScrollBarVisible; }
            set { _hScrollBarVisible = value; InvalidateContent(); }
        }

        /// <summary>Connector lines; kept.</summary>
        public NodeConnector NodesConnector { get; set; }

        /// <summary>Separator of node paths; kept.</summary>
        public string PathSeparator { get; set; }

        /// <summary>Licence text of the original library; kept.</summary>
        public string LicenseKey { get; set; }

        /// <summary>While true the tree does not repaint.</summary>
        [Browsable(false)]
        public bool SuspendPaint
        {
            get { return _suspendPaint; }
            set
            {
                _suspendPaint = value;
                if (!value)
                {
                    InvalidateContent();
                }
            }
        }

        /// <summary>The vertical scroll bar while it shows, otherwise null.</summary>
        [Browsable(false)]
        public VScrollBar VScrollBar
        {
            get
            {
                EnsureLayout();
                return _vScroll.Visible ? _vScroll : null;
            }
        }

        /// <summary>
        /// Scroll position; reads as negative offsets like a scrollable control, and is set with
        /// the offsets (their sign is ignored).
        /// </summary>
        [Browsable(false)]
        public Point AutoScrollPosition
        {
            get
            {
                EnsureLayout();
                return new Point(-_hScroll.Value, -_vScroll.Value);
            }
            set
            {
                EnsureLayout();
                SetScrollValue(_hScroll, Math.Abs(value.X));
                SetScrollValue(_vScroll, Math.Abs(value.Y));
            }
        }

        #endregion

        #region Events

        /// <summary>Raised before a cell's check state changes.</summary>
        public event AdvTreeCellBeforeCheckEventHandler BeforeCheck;

        /// <summary>Raised after a cell's check state changed.</summary>
        public event AdvTreeCellEventHandler AfterCheck;

        /// <summary>Raised after SelectedNode changed.</summary>
        public event AdvTreeNodeEventHandler AfterNodeSelect;

        /// <summary>Raised after the set of selected nodes changed.</summary>
        public event EventHandler SelectionChanged;

        /// <summary>Raised after SelectedNode (and so SelectedIndex) changed.</summary>
        public event EventHandler SelectedIndexChanged;

        #endregion

        #region Selection

        /// <summary>
        /// Selects a node: it replaces the selection, also with MultiSelect (SelectedNodes.Add
        /// joins a node to it). Null clears the selection.
        /// </summary>
        public void SelectNode(Node node, eTreeAction action)
        {
            if (node == null)
            {
                ChangeSelection(new List<Node>(), null, action);
                return;
            }
            ChangeSelection(new List<Node> { node }, node, action);
        }

        internal void AddToSelection(Node node, eTreeAction action)
        {
            List<Node> selection = new List<Node>(_selectedNodes);
            if (!_multiSelect)
            {
                selection.Clear();
            }
            if (!selection.Contains(node))
            {
                selection.Add(node);
            }
            ChangeSelection(selection, node, action);
        }

        /// <summary>Called when the caller edited SelectedNodes directly (Clear, Remove...).</summary>
        internal void OnSelectionCollectionChanged(eTreeAction action)
        {
            Node primary = _selectedNode;
            if (primary != null && !_selectedNodes.Contains(primary))
            {
                primary = _selectedNodes.Count > 0 ? _selectedNodes[_selectedNodes.Count - 1] : null;
            }
            else if (primary == null && _selectedNodes.Count > 0)
            {
                primary = _selectedNodes[_selectedNodes.Count - 1];
            }
            bool primaryChanged = primary != _selectedNode;
            _selectedNode = primary;
            Invalidate();
            RaiseSelectionEvents(true, primaryChanged, action);
        }

        internal void OnNodesRemoved(List<Node> removed)
        {
            List<Node> selection = new List<Node>(_selectedNodes);
            bool changed = false;
            foreach (Node node in removed)
            {
                foreach (Node selected in new List<Node>(selection))
                {
                    if (IsSameOrDescendant(selected, node))
                    {
                        selection.Remove(selected);
                        changed = true;
                    }
                }
            }
            if (changed)
            {
                // Removed nodes leave the selection without a selection event; the callers clear
                // SelectedNodes themselves after clearing the nodes.
                _selectedNodes.ReplaceSilently(selection);
                _selectedNode = selection.Contains(_selectedNode) ? _selectedNode : (selection.Count > 0 ? selection[selection.Count - 1] : null);
                Invalidate();
            }
        }

        private static bool IsSameOrDescendant(Node node, Node ancestor)
        {
            for (Node n = node; n != null; n = n.Parent)
            {
                if (n == ancestor)
                {
                    return true;
                }
            }
            return false;
        }

        private void ChangeSelection(List<Node> selection, Node primary, eTreeAction action)
        {
            bool setChanged = selection.Count != _selectedNodes.Count;
            if (!setChanged)
            {
                for (int i = 0; i < selection.Count; i++)
                {
                    if (selection[i] != _selectedNodes[i])
                    {
                        setChanged = true;
                        break;
                    }
                }
            }
            bool primaryChanged = primary != _selectedNode;
            if (!setChanged && !primaryChanged)
            {
                return;
            }
            if (setChanged)
            {
                _selectedNodes.ReplaceSilently(selection);
            }
            _selectedNode = primary;
            if (primary != null)
            {
                EnsureVisible(primary);
            }
            Invalidate();
            RaiseSelectionEvents(setChanged, primaryChanged, action);
        }

        private void RaiseSelectionEvents(bool setChanged, bool primaryChanged, eTreeAction action)
        {
            if (primaryChanged)
            {
                AdvTreeNodeEventHandler afterSelect = AfterNodeSelect;
                if (afterSelect != null)
                {
                    afterSelect(this, new AdvTreeNodeEventArgs(action, _selectedNode));
                }
                EventHandler indexChanged = SelectedIndexChanged;
                if (indexChanged != null)
                {
                    indexChanged(this, EventArgs.Empty);
                }
            }
            if (setChanged || primaryChanged)
            {
                EventHandler selectionChanged = SelectionChanged;
                if (selectionChanged != null)
                {
                    selectionChanged(this, EventArgs.Empty);
                }
            }
        }

        #endregion

        #region Check events

        internal bool OnBeforeCheck(Cell cell, eTreeAction action)
        {
            AdvTreeCellBeforeCheckEventHandler handler = BeforeCheck;
            if (handler == null)
            {
                return true;
            }
            AdvTreeCellBeforeCheckEventArgs e = new AdvTreeCellBeforeCheckEventArgs(action, cell);
            handler(this, e);
            return !e.Cancel;
        }

        internal void OnAfterCheck(Cell cell, eTreeAction action)
        {
            AdvTreeCellEventHandler handler = AfterCheck;
            if (handler != null)
            {
                handler(this, new AdvTreeCellEventArgs(action, cell));
            }
        }

        #endregion

        #region ISupportInitialize

        void ISupportInitialize.BeginInit()
        {
            _initializing = true;
        }

        void ISupportInitialize.EndInit()
        {
            _initializing = false;
            InvalidateContent();
        }

        #endregion

        #region Layout

        /// <summary>Marks rows, column widths and scroll bars for an update and repaints.</summary>
        internal void InvalidateContent()
        {
            _dirty = true;
            if (!_initializing && !_suspendPaint)
            {
                Invalidate();
            }
        }

        /// <summary>Brings rows, column widths and scroll bars up to date when marked.</summary>
        private void EnsureLayout()
        {
            if (!_dirty || _initializing || (!IsHandleCreated && Parent == null))
            {
                return;
            }
            _dirty = false;
            _columnWidths = null;
            BuildRows();
            UpdateScrollBars();
        }

        private int RowHeight
        {
            get { return Math.Max(Font.Height + 6, 18) + _nodeSpacing; }
        }

        private int HeaderHeight
        {
            get { return _columns.Count > 0 ? Font.Height + 8 : 0; }
        }

        private void BuildRows()
        {
            _rows.Clear();
            AddRows(_nodes);
        }

        private void AddRows(NodeCollection nodes)
        {
            foreach (Node node in nodes)
            {
                _rows.Add(node);
                if (node.Expanded && node.Nodes.Count > 0)
                {
                    AddRows(node.Nodes);
                }
            }
        }

        private bool HasChildNodes()
        {
            foreach (Node node in _nodes)
            {
                if (node.Nodes.Count > 0)
                {
                    return true;
                }
            }
            return false;
        }

        private int ExpandAreaWidth
        {
            get { return HasChildNodes() ? Math.Max(_expandWidth, 12) : _expandWidth; }
        }

        /// <summary>Pixel widths of the shown columns (one column when none is defined).</summary>
        private int[] GetColumnWidths(int available)
        {
            if (_columnWidths == null || _columnWidthsFor != available)
            {
                _columnWidths = ComputeColumnWidths(available);
                _columnWidthsFor = available;
            }
            return _columnWidths;
        }

        private int[] ComputeColumnWidths(int available)
        {
            if (_columns.Count == 0)
            {
                return new int[] { Math.Max(available, MeasureColumn(0)) };
            }
            int[] widths = new int[_columns.Count];
            int used = 0;
            for (int i = 0; i < _columns.Count; i++)
            {
                ColumnHeader column = _columns[i];
                if (column.Width.Relative > 0)
                {
                    continue;
                }
                widths[i] = Math.Max(column.Width.AutoSize ? MeasureColumn(i) : column.Width.Absolute, column.MinimumWidth);
                used += widths[i];
            }
            int free = Math.Max(0, available - used);
            for (int i = 0; i < _columns.Count; i++)
            {
                ColumnHeader column = _columns[i];
                if (column.Width.Relative > 0)
                {
                    widths[i] = Math.Max(free * column.Width.Relative / 100, column.MinimumWidth);
                }
            }
            return widths;
        }

        private int MeasureColumn(int index)
        {
            int width = 0;
            int expandArea = ExpandAreaWidth;
            using (Graphics g = CreateGraphics())
            {
                if (index < _columns.Count)
                {
                    width = TextRenderer.MeasureText(g, _columns[index].Text, Font).Width + 2 * CellPadding;
                }
                foreach (Node node in _rows)
                {
                    if (node.Cells.Count <= index)
                    {
                        continue;
                    }
                    Cell cell = node.Cells[index];
                    int w = TextRenderer.MeasureText(g, cell.Text, Font).Width + 2 * CellPadding;
                    if (cell.CheckBoxVisible)
                    {
                        w += CheckBoxSize + CellPadding;
                    }
                    if (index == 0)
                    {
                        w += node.Level * IndentWidth + expandArea;
                    }
                    width = Math.Max(width, w);
                }
            }
            return width;
        }

        private int ContentWidth(int[] widths)
        {
            int sum = 0;
            foreach (int w in widths)
            {
                sum += w;
            }
            return sum;
        }

        private void UpdateScrollBars()
        {
            int contentHeight = HeaderHeight + _rows.Count * RowHeight;
            int width = ClientSize.Width;
            int height = ClientSize.Height;
            bool needV = contentHeight > height;
            int availableWidth = width - (needV ? _vScroll.Width : 0);
            int contentWidth = ContentWidth(GetColumnWidths(availableWidth));
            bool needH = _hScrollBarVisible && contentWidth > availableWidth;
            if (needH && !needV && contentHeight > height - _hScroll.Height)
            {
                needV = true;
                availableWidth = width - _vScroll.Width;
                contentWidth = ContentWidth(GetColumnWidths(availableWidth));
            }
            int viewHeight = height - (needH ? _hScroll.Height : 0);

            _vScroll.Visible = needV;
            if (needV)
            {
                _vScroll.Minimum = 0;
                _vScroll.LargeChange = Math.Max(1, viewHeight - HeaderHeight);
                _vScroll.SmallChange = RowHeight;
                _vScroll.Maximum = Math.Max(0, contentHeight - HeaderHeight);
                SetScrollValue(_vScroll, _vScroll.Value);
            }
            else
            {
                _vScroll.Value = 0;
            }

            _hScroll.Visible = needH;
            if (needH)
            {
                _hScroll.Minimum = 0;
                _hScroll.LargeChange = Math.Max(1, availableWidth);
                _hScroll.SmallChange = 20;
                _hScroll.Maximum = Math.Max(0, contentWidth);
                SetScrollValue(_hScroll, _hScroll.Value);
            }
            else
            {
                _hScroll.Value = 0;
            }
        }

        private static void SetScrollValue(ScrollBar bar, int value)
        {
            int max = Math.Max(bar.Minimum, bar.Maximum - bar.LargeChange + 1);
            bar.Value = Math.Max(bar.Minimum, Math.Min(max, value));
        }

        private Rectangle ViewArea
        {
            get
            {
                return new Rectangle(0, 0, ClientSize.Width - (_vScroll.Visible ? _vScroll.Width : 0),
                    ClientSize.Height - (_hScroll.Visible ? _hScroll.Height : 0));
            }
        }

        private void EnsureVisible(Node node)
        {
            for (Node p = node.Parent; p != null; p = p.Parent)
            {
                if (!p.Expanded)
                {
                    p.Expanded = true;
                }
            }
            EnsureLayout();
            int row = _rows.IndexOf(node);
            if (row < 0 || !_vScroll.Visible)
            {
                return;
            }
            int top = row * RowHeight;
            int viewHeight = ViewArea.Height - HeaderHeight;
            if (top < _vScroll.Value)
            {
                SetScrollValue(_vScroll, top);
            }
            else if (top + RowHeight > _vScroll.Value + viewHeight)
            {
                SetScrollValue(_vScroll, top + RowHeight - viewHeight);
            }
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            _dirty = true;
            EnsureLayout();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            InvalidateContent();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            InvalidateContent();
        }

        #endregion

        #region Painting

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_suspendPaint)
            {
                return;
            }
            EnsureLayout();
            Graphics g = e.Graphics;
            Rectangle view = ViewArea;
            int[] widths = GetColumnWidths(view.Width);
            int x0 = -_hScroll.Value;
            int headerHeight = HeaderHeight;
            int rowHeight = RowHeight;
            int expandArea = ExpandAreaWidth;
            bool focused = Focused || !SelectionFocusAware;

            g.SetClip(new Rectangle(view.Left, view.Top + headerHeight, view.Width, Math.Max(0, view.Height - headerHeight)));
            int first = _vScroll.Value / rowHeight;
            for (int r = first; r < _rows.Count; r++)
            {
                int y = headerHeight + r * rowHeight - _vScroll.Value;
                if (y > view.Bottom)
                {
                    break;
                }
                DrawRow(g, _rows[r], new Rectangle(x0, y, Math.Max(view.Width, ContentWidth(widths)), rowHeight), widths, expandArea, focused);
            }
            g.ResetClip();

            if (headerHeight > 0)
            {
                DrawHeader(g, new Rectangle(view.Left, 0, view.Width, headerHeight), widths, x0);
            }
            using (Pen border = new Pen(SystemColors.ControlDark))
            {
                g.DrawRectangle(border, 0, 0, ClientSize.Width - 1, ClientSize.Height - 1);
            }
        }

        private void DrawHeader(Graphics g, Rectangle area, int[] widths, int x0)
        {
            g.FillRectangle(SystemBrushes.Control, area);
            int x = x0;
            for (int i = 0; i < _columns.Count; i++)
            {
                Rectangle cell = new Rectangle(x, area.Top, widths[i], area.Height);
                g.DrawLine(SystemPens.ControlDark, cell.Right - 1, cell.Top + 2, cell.Right - 1, cell.Bottom - 3);
                TextRenderer.DrawText(g, _columns[i].Text, Font, Rectangle.Inflate(cell, -CellPadding, 0), SystemColors.ControlText,
                    TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                x += widths[i];
            }
            g.DrawLine(SystemPens.ControlDark, area.Left, area.Bottom - 1, area.Right, area.Bottom - 1);
        }

        private void DrawRow(Graphics g, Node node, Rectangle row, int[] widths, int expandArea, bool focused)
        {
            bool selected = _selectionBox && _selectedNodes.Contains(node);
            Color textColor = ForeColor;
            if (NodeStyle != null && !NodeStyle.TextColor.IsEmpty)
            {
                textColor = NodeStyle.TextColor;
            }
            if (node.Style != null && !node.Style.TextColor.IsEmpty)
            {
                textColor = node.Style.TextColor;
            }
            if (node.Style != null && !node.Style.BackColor.IsEmpty)
            {
                using (Brush back = new SolidBrush(node.Style.BackColor))
                {
                    g.FillRectangle(back, row);
                }
            }
            if (selected)
            {
                Rectangle mark = row;
                if (_selectionBoxStyle == eSelectionStyle.HighlightCells)
                {
                    int indent = node.Level * IndentWidth + expandArea;
                    mark = new Rectangle(row.Left + indent, row.Top, ContentWidth(widths) - indent, row.Height);
                }
                Color markColor = focused ? SystemColors.Highlight : Color.FromArgb(205, 215, 230);
                using (Brush brush = new SolidBrush(markColor))
                {
                    g.FillRectangle(brush, mark);
                }
                if (focused)
                {
                    textColor = SystemColors.HighlightText;
                }
            }
            if (GridRowLines)
            {
                using (Pen pen = new Pen(GridLinesColor))
                {
                    g.DrawLine(pen, row.Left, row.Bottom - 1, row.Right, row.Bottom - 1);
                }
            }

            int x = row.Left;
            int columnCount = Math.Max(1, _columns.Count);
            for (int i = 0; i < columnCount && i < node.Cells.Count; i++)
            {
                Rectangle cellArea = new Rectangle(x, row.Top, widths[i], row.Height);
                if (i == 0)
                {
                    int indent = node.Level * IndentWidth;
                    if (node.Nodes.Count > 0)
                    {
                        DrawExpandButton(g, new Rectangle(cellArea.Left + indent, cellArea.Top, Math.Max(expandArea, 12), cellArea.Height), node.Expanded, textColor);
                    }
                    cellArea = new Rectangle(cellArea.Left + indent + expandArea, cellArea.Top, Math.Max(0, cellArea.Width - indent - expandArea), cellArea.Height);
                }
                DrawCell(g, node.Cells[i], cellArea, textColor);
                x += widths[i];
            }
        }

        private static void DrawExpandButton(Graphics g, Rectangle area, bool expanded, Color color)
        {
            int cx = area.Left + area.Width / 2;
            int cy = area.Top + area.Height / 2;
            Point[] triangle = expanded
                ? new Point[] { new Point(cx - 4, cy - 2), new Point(cx + 4, cy - 2), new Point(cx, cy + 3) }
                : new Point[] { new Point(cx - 2, cy - 4), new Point(cx - 2, cy + 4), new Point(cx + 3, cy) };
            using (Brush brush = new SolidBrush(color))
            {
                g.FillPolygon(brush, triangle);
            }
        }

        private void DrawCell(Graphics g, Cell cell, Rectangle area, Color textColor)
        {
            Rectangle textArea = Rectangle.Inflate(area, -CellPadding, 0);
            if (cell.CheckBoxVisible)
            {
                Rectangle box = GetCheckBoxBounds(area);
                ControlPaint.DrawCheckBox(g, box, (cell.Checked ? ButtonState.Checked : ButtonState.Normal)
                    | (cell.Enabled ? ButtonState.Flat : ButtonState.Inactive | ButtonState.Flat));
                textArea = new Rectangle(box.Right + CellPadding, area.Top, Math.Max(0, area.Right - box.Right - 2 * CellPadding), area.Height);
            }
            TextRenderer.DrawText(g, cell.Text, Font, textArea, textColor,
                TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
        }

        private static Rectangle GetCheckBoxBounds(Rectangle cellArea)
        {
            return new Rectangle(cellArea.Left + CellPadding, cellArea.Top + (cellArea.Height - CheckBoxSize) / 2, CheckBoxSize, CheckBoxSize);
        }

        #endregion

        #region Mouse and keyboard

        /// <summary>The node in the row at a client point, or null.</summary>
        private Node GetNodeAt(int x, int y)
        {
            EnsureLayout();
            int row = (y - HeaderHeight + _vScroll.Value) / RowHeight;
            if (y < HeaderHeight || row < 0 || row >= _rows.Count)
            {
                return null;
            }
            return _rows[row];
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (!Focused)
            {
                Focus();
            }
            EnsureLayout();
            Rectangle view = ViewArea;
            int[] widths = GetColumnWidths(view.Width);
            int x0 = -_hScroll.Value;

            if (e.Y < HeaderHeight)
            {
                if (e.Button == MouseButtons.Left)
                {
                    int x = x0;
                    for (int i = 0; i < _columns.Count; i++)
                    {
                        if (e.X >= x && e.X < x + widths[i])
                        {
                            _columns[i].OnClick();
                            break;
                        }
                        x += widths[i];
                    }
                }
                return;
            }

            Node node = GetNodeAt(e.X, e.Y);
            if (node == null)
            {
                return;
            }
            int rowTop = HeaderHeight + _rows.IndexOf(node) * RowHeight - _vScroll.Value;
            int indent = node.Level * IndentWidth;
            int expandArea = ExpandAreaWidth;

            if (e.Button == MouseButtons.Left)
            {
                if (node.Nodes.Count > 0 && e.X >= x0 + indent && e.X < x0 + indent + Math.Max(expandArea, 12))
                {
                    node.Expanded = !node.Expanded;
                    return;
                }
                int cellX = x0;
                for (int i = 0; i < Math.Max(1, _columns.Count) && i < node.Cells.Count; i++)
                {
                    Rectangle cellArea = new Rectangle(cellX, rowTop, widths[i], RowHeight);
                    if (i == 0)
                    {
                        cellArea = new Rectangle(cellArea.Left + indent + expandArea, cellArea.Top, cellArea.Width - indent - expandArea, cellArea.Height);
                    }
                    Cell cell = node.Cells[i];
                    if (cell.CheckBoxVisible && cell.Enabled && GetCheckBoxBounds(cellArea).Contains(e.Location))
                    {
                        cell.SetChecked(!cell.Checked, eTreeAction.Mouse);
                        return;
                    }
                    cellX += widths[i];
                }
            }

            if (e.Button == MouseButtons.Right && _selectedNodes.Contains(node))
            {
                return;
            }
            if (_multiSelect && (ModifierKeys & Keys.Control) == Keys.Control && e.Button == MouseButtons.Left)
            {
                List<Node> selection = new List<Node>(_selectedNodes);
                if (selection.Contains(node))
                {
                    selection.Remove(node);
                    ChangeSelection(selection, selection.Count > 0 ? selection[selection.Count - 1] : null, eTreeAction.Mouse);
                }
                else
                {
                    selection.Add(node);
                    ChangeSelection(selection, node, eTreeAction.Mouse);
                }
                _anchorNode = node;
            }
            else if (_multiSelect && (ModifierKeys & Keys.Shift) == Keys.Shift && _anchorNode != null && _rows.Contains(_anchorNode))
            {
                SelectRange(_anchorNode, node, eTreeAction.Mouse);
            }
            else
            {
                ChangeSelection(new List<Node> { node }, node, eTreeAction.Mouse);
                _anchorNode = node;
            }
        }

        private void SelectRange(Node from, Node to, eTreeAction action)
        {
            int a = _rows.IndexOf(from);
            int b = _rows.IndexOf(to);
            List<Node> selection = new List<Node>();
            for (int i = Math.Min(a, b); i <= Math.Max(a, b); i++)
            {
                selection.Add(_rows[i]);
            }
            ChangeSelection(selection, to, action);
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            Node node = GetNodeAt(e.X, e.Y);
            if (DoubleClickTogglesNode && node != null && node.Nodes.Count > 0)
            {
                node.Expanded = !node.Expanded;
            }
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (_vScroll.Visible)
            {
                SetScrollValue(_vScroll, _vScroll.Value - e.Delta / 120 * 3 * RowHeight);
            }
        }

        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Up:
                case Keys.Down:
                case Keys.Left:
                case Keys.Right:
                case Keys.Home:
                case Keys.End:
                    return true;
            }
            return base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            EnsureLayout();
            if (e.Handled || _rows.Count == 0)
            {
                return;
            }
            int index = _selectedNode != null ? _rows.IndexOf(_selectedNode) : -1;
            int target = index;
            switch (e.KeyCode)
            {
                case Keys.Up:
                    target = Math.Max(0, index - 1);
                    break;
                case Keys.Down:
                    target = Math.Min(_rows.Count - 1, index + 1);
                    break;
                case Keys.Home:
                    target = 0;
                    break;
                case Keys.End:
                    target = _rows.Count - 1;
                    break;
                case Keys.Left:
                    if (_selectedNode != null && _selectedNode.Expanded)
                    {
                        _selectedNode.Expanded = false;
                    }
                    return;
                case Keys.Right:
                    if (_selectedNode != null && _selectedNode.Nodes.Count > 0)
                    {
                        _selectedNode.Expanded = true;
                    }
                    return;
                default:
                    return;
            }
            if (target < 0 || target == index)
            {
                return;
            }
            Node node = _rows[target];
            if (_multiSelect && e.Shift && _anchorNode != null && _rows.Contains(_anchorNode))
            {
                SelectRange(_anchorNode, node, eTreeAction.Keyboard);
            }
            else
            {
                ChangeSelection(new List<Node> { node }, node, eTreeAction.Keyboard);
                _anchorNode = node;
            }
            e.Handled = true;
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            Invalidate();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            Invalidate();
        }

        #endregion
    }

    #endregion
}
