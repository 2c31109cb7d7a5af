// Stand-in for the DotNetBar library (Bar, docking: DotNetBarManager, DockSite,
// PanelDockContainer, Document*Container, BarUtilities), written from the callers only.
// A Bar is either a toolbar (a strip of item views) or a dock container (tabs of
// DockContainerItems). Bars stay where the designer or a loaded layout put them; there is no
// floating or auto-hide.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace DevComponents.DotNetBar
{
    #region Enums

    /// <summary>How a Bar lays out its items.</summary>
    public enum eLayoutType
    {
        Toolbar,
        DockContainer
    }

    /// <summary>Side a Bar is docked to; None when it is not in a DockSite.</summary>
    public enum eDockSide
    {
        None,
        Left,
        Right,
        Top,
        Bottom,
        Document
    }

    /// <summary>Grab handle drawn on a Bar.</summary>
    public enum eGrabHandleStyle
    {
        None,
        ResizeHandle
    }

    /// <summary>Where the tabs of a dock container sit.</summary>
    public enum eTabStripAlignment
    {
        Top,
        Bottom
    }

    /// <summary>Image size of bar buttons.</summary>
    public enum eBarImageSize
    {
        Default,
        Medium,
        Large
    }

    /// <summary>Keyboard shortcuts that the manager passes on to the focused control.</summary>
    public enum eShortcut
    {
        None,
        F1,
        CtrlA,
        CtrlC,
        CtrlV,
        CtrlX,
        CtrlY,
        CtrlZ,
        Del,
        Ins
    }

    #endregion

    #region Bar

    /// <summary>
    /// A toolbar or a dock container. As a toolbar it shows its items left to right, in as many
    /// rows as its width needs; as a dock container it shows a tab per DockContainerItem and the
    /// selected item's control.
    /// </summary>
    public class Bar : Control, ISupportInitialize
    {
        #region Fields

        private readonly SubItemsCollection _items;
        private readonly FlowLayoutPanel _strip;
        private readonly FlowLayoutPanel _tabStrip;
        private eLayoutType _layoutType = eLayoutType.Toolbar;
        private DockContainerItem _selectedTab;
        private bool _initializing;
        private bool _autoSyncBarCaption;

        #endregion

        /// <summary>Creates an empty toolbar.</summary>
        public Bar()
        {
            _items = new SubItemsCollection(this);
            _strip = new FlowLayoutPanel();
            _strip.Dock = DockStyle.Fill;
            _strip.WrapContents = true;
            _strip.Padding = new Padding(2);
            _strip.BackColor = Color.Transparent;
            _strip.Click += delegate { OnClick(EventArgs.Empty); };
            _tabStrip = new FlowLayoutPanel();
            _tabStrip.Dock = DockStyle.Top;
            _tabStrip.Height = 22;
            _tabStrip.WrapContents = false;
            _tabStrip.Padding = new Padding(0);
            _tabStrip.BackColor = SystemColors.ControlDark;
            BackColor = Color.FromArgb(221, 231, 238);
            Controls.Add(_strip);
            RebuildItems();
        }

        #region Properties

        /// <summary>The items of the bar.</summary>
        public SubItemsCollection Items
        {
            get { return _items; }
        }

        /// <summary>Toolbar or dock container.</summary>
        public eLayoutType LayoutType
        {
            get { return _layoutType; }
            set
            {
                _layoutType = value;
                RebuildItems();
            }
        }

        /// <summary>Keeps the bar's Text equal to the selected tab's text.</summary>
        public bool AutoSyncBarCaption
        {
            get { return _autoSyncBarCaption; }
            set
            {
                _autoSyncBarCaption = value;
                SyncCaption();
            }
        }

        /// <summary>Side the bar is docked to, from the DockSite that holds it.</summary>
        [Browsable(false)]
        public eDockSide DockSide
        {
            get
            {
                DockSite site = Parent as DockSite;
                if (site == null)
                {
                    return eDockSide.None;
                }
                switch (site.Dock)
                {
                    case DockStyle.Left: return eDockSide.Left;
                    case DockStyle.Right: return eDockSide.Right;
                    case DockStyle.Top: return eDockSide.Top;
                    case DockStyle.Bottom: return eDockSide.Bottom;
                    case DockStyle.Fill: return eDockSide.Document;
                    default: return eDockSide.None;
                }
            }
        }

        /// <summary>Whether the bar is auto-hidden; bars never auto-hide here.</summary>
        [Browsable(false)]
        public bool AutoHide
        {
            get { return false; }
        }

        /// <summary>Whether an auto-hidden bar shows; kept.</summary>
        public bool AutoHideVisible { get; set; }

        /// <summary>Whether the bar may auto-hide; kept.</summary>
        public bool CanAutoHide { get; set; }

        /// <summary>Whether the user may customize the bar; kept.</summary>
        public bool CanCustomize { get; set; }

        /// <summary>Docking permission; kept.</summary>
        public bool CanDockBottom { get; set; }

        /// <summary>Docking permission; kept.</summary>
        public bool CanDockDocument { get; set; }

        /// <summary>Docking permission; kept.</summary>
        public bool CanDockLeft { get; set; }

        /// <summary>Docking permission; kept.</summary>
        public bool CanDockRight { get; set; }

        /// <summary>Docking permission; kept.</summary>
        public bool CanDockTab { get; set; }

        /// <summary>Docking permission; kept.</summary>
        public bool CanDockTop { get; set; }

        /// <summary>Whether tabs may be reordered; kept.</summary>
        public bool CanReorderTabs { get; set; }

        /// <summary>Whether the bar may float; kept.</summary>
        public bool CanUndock { get; set; }

        /// <summary>Whether a single tab can be closed; kept.</summary>
        public bool CloseSingleTab { get; set; }

        /// <summary>Where the tabs sit; kept (tabs are drawn on top).</summary>
        public eTabStripAlignment DockTabAlignment { get; set; }

        /// <summary>Grab handle style; kept.</summary>
        public eGrabHandleStyle GrabHandleStyle { get; set; }

        /// <summary>Image size of the buttons; kept.</summary>
        public eBarImageSize ImageSize { get; set; }

        /// <summary>Where the bar appears when it first floats; kept.</summary>
        public Point InitalFloatLocation { get; set; }

        /// <summary>Inner spacing; kept.</summary>
        public int PaddingBottom { get; set; }

        /// <summary>Inner spacing; kept.</summary>
        public int PaddingLeft { get; set; }

        /// <summary>Inner spacing; kept.</summary>
        public int PaddingRight { get; set; }

        /// <summary>Inner spacing; kept.</summary>
        public int PaddingTop { get; set; }

        /// <summary>Whether the bar stretches over its dock site; kept.</summary>
        public bool Stretch { get; set; }

        /// <summary>Visual style; kept.</summary>
        public eDotNetBarStyle Style { get; set; }

        /// <summary>Whether Tab moves between items; kept.</summary>
        public bool TabNavigation { get; set; }

        #endregion

        #region Events

        /// <summary>Raised when another tab of a dock container is selected.</summary>
        public event DotNetBarManager.DockTabChangeEventHandler DockTabChange;

        #endregion

        #region Methods

        /// <summary>Lays the items out again.</summary>
        public void RecalcLayout()
        {
            RebuildItems();
        }

        /// <summary>Lays the items out again.</summary>
        public void RecalcSize()
        {
            RebuildItems();
            PerformLayout();
        }

        void ISupportInitialize.BeginInit()
        {
            _initializing = true;
        }

        void ISupportInitialize.EndInit()
        {
            _initializing = false;
            RebuildItems();
        }

        internal void OnItemsChanged()
        {
            RebuildItems();
        }

        internal void OnItemVisibleChanged(BaseItem item)
        {
            if (_layoutType == eLayoutType.DockContainer)
            {
                RebuildItems();
            }
        }

        internal void OnItemTextChanged(DockContainerItem item)
        {
            if (_layoutType == eLayoutType.DockContainer)
            {
                foreach (Control tab in _tabStrip.Controls)
                {
                    if (tab.Tag == item)
                    {
                        tab.Text = item.Text;
                    }
                }
            }
            if (item == _selectedTab)
            {
                SyncCaption();
            }
        }

        /// <summary>Makes the tab the selected one and raises DockTabChange.</summary>
        internal void SelectDockTab(DockContainerItem item)
        {
            if (item == _selectedTab)
            {
                item.SetSelected(true);
                return;
            }
            _selectedTab = item;
            foreach (BaseItem other in _items)
            {
                DockContainerItem dci = other as DockContainerItem;
                if (dci != null)
                {
                    dci.SetSelected(dci == item);
                }
            }
            ShowSelectedTab();
            SyncCaption();
            DotNetBarManager.DockTabChangeEventHandler handler = DockTabChange;
            if (handler != null)
            {
                handler(this, new DockTabChangeEventArgs(item));
            }
        }

        private void SyncCaption()
        {
            if (_autoSyncBarCaption && _selectedTab != null)
            {
                Text = _selectedTab.Text;
            }
        }

        private void RebuildItems()
        {
            if (_initializing)
            {
                return;
            }
            SuspendLayout();
            if (_layoutType == eLayoutType.Toolbar)
            {
                if (Controls.Contains(_tabStrip))
                {
                    Controls.Remove(_tabStrip);
                }
                if (!Controls.Contains(_strip))
                {
                    Controls.Add(_strip);
                }
                _strip.SuspendLayout();
                _strip.Controls.Clear();
                foreach (BaseItem item in _items)
                {
                    Control view = item.GetView();
                    if (view != null)
                    {
                        _strip.Controls.Add(view);
                    }
                }
                _strip.ResumeLayout(true);
                FitToolbarHeight();
            }
            else
            {
                if (Controls.Contains(_strip))
                {
                    Controls.Remove(_strip);
                }
                RebuildTabs();
            }
            ResumeLayout(true);
        }

        /// <summary>Refits a toolbar's rows to the new width.</summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            FitToolbarHeight();
        }

        /// <summary>
        /// A toolbar docked at the top or bottom wraps its items onto as many rows as its width
        /// needs and takes the height that shows them all.
        /// </summary>
        private void FitToolbarHeight()
        {
            if (_layoutType == eLayoutType.Toolbar && !_initializing && Width > 0 && (Dock == DockStyle.Top || Dock == DockStyle.Bottom))
            {
                Height = _strip.GetPreferredSize(new Size(Width, 0)).Height;
            }
        }

        private void RebuildTabs()
        {
            _tabStrip.Controls.Clear();
            bool anyVisible = false;
            DockContainerItem firstVisible = null;
            foreach (BaseItem item in _items)
            {
                DockContainerItem dci = item as DockContainerItem;
                if (dci == null)
                {
                    continue;
                }
                if (dci.Control != null && dci.Control.Parent != this)
                {
                    Controls.Add(dci.Control);
                }
                if (!dci.Visible)
                {
                    continue;
                }
                anyVisible = true;
                if (firstVisible == null)
                {
                    firstVisible = dci;
                }
                Label tab = new Label();
                tab.AutoSize = true;
                tab.BorderStyle = BorderStyle.FixedSingle;
                // Under Mono an auto-sized bordered Label paints no text through TextRenderer.
                tab.UseCompatibleTextRendering = true;
                tab.Padding = new Padding(4, 3, 4, 3);
                tab.Margin = new Padding(0, 1, 1, 0);
                tab.Text = dci.Text;
                tab.Tag = dci;
                DockContainerItem target = dci;
                tab.Click += delegate { SelectDockTab(target); };
                _tabStrip.Controls.Add(tab);
            }
            if (!Controls.Contains(_tabStrip))
            {
                Controls.Add(_tabStrip);
            }
            if (_selectedTab == null || !_items.Contains(_selectedTab) || !_selectedTab.Visible)
            {
                _selectedTab = null;
                if (firstVisible != null)
                {
                    SelectDockTab(firstVisible);
                }
            }
            ShowSelectedTab();
            Visible = anyVisible;
        }

        private void ShowSelectedTab()
        {
            foreach (BaseItem item in _items)
            {
                DockContainerItem dci = item as DockContainerItem;
                if (dci == null || dci.Control == null)
                {
                    continue;
                }
                bool show = dci == _selectedTab && dci.Visible;
                dci.Control.Dock = DockStyle.Fill;
                dci.Control.Visible = show;
                if (show)
                {
                    dci.Control.BringToFront();
                }
            }
            foreach (Control tab in _tabStrip.Controls)
            {
                bool selected = tab.Tag == _selectedTab;
                tab.BackColor = selected ? SystemColors.Window : SystemColors.Control;
                tab.Font = new Font(Font, selected ? FontStyle.Bold : FontStyle.Regular);
            }
        }

        #endregion
    }

    /// <summary>Data of Bar.DockTabChange.</summary>
    public class DockTabChangeEventArgs : EventArgs
    {
        /// <summary>Creates the data.</summary>
        public DockTabChangeEventArgs(DockContainerItem newTab)
        {
            NewTab = newTab;
        }

        /// <summary>The tab selected now.</summary>
        public DockContainerItem NewTab { get; private set; }
    }

    #endregion

    #region Docking

    /// <summary>
    /// Area along a form edge (or its middle) that holds docked bars. The bars named by the
    /// DocumentDockContainer share the site side by side or one above the other.
    /// </summary>
    public class DockSite : Control
    {
        private DocumentDockContainer _documentDockContainer;

        /// <summary>Describes how the bars share the site.</summary>
        public DocumentDockContainer DocumentDockContainer
        {
            get { return _documentDockContainer; }
            set
            {
                _documentDockContainer = value;
                PerformLayout();
            }
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            List<Control> bars = new List<Control>();
            List<int> weights = new List<int>();
            bool vertical = _documentDockContainer != null && _documentDockContainer.Orientation == eOrientation.Vertical;
            foreach (Control child in Controls)
            {
                if (!(child is Bar) || !child.Visible)
                {
                    continue;
                }
                bars.Add(child);
                int weight = _documentDockContainer != null ? _documentDockContainer.GetWeight((Bar)child, vertical) : 0;
                weights.Add(weight > 0 ? weight : 100);
            }
            if (bars.Count == 0)
            {
                return;
            }
            int total = 0;
            foreach (int w in weights)
            {
                total += w;
            }
            Rectangle area = ClientRectangle;
            int offset = 0;
            for (int i = 0; i < bars.Count; i++)
            {
                int length = vertical ? area.Height : area.Width;
                int part = i == bars.Count - 1 ? length - offset : length * weights[i] / total;
                bars[i].Dock = DockStyle.None;
                if (vertical)
                {
                    bars[i].SetBounds(area.Left, area.Top + offset, area.Width, part);
                }
                else
                {
                    bars[i].SetBounds(area.Left + offset, area.Top, part, area.Height);
                }
                offset += part;
            }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            e.Control.VisibleChanged += ChildVisibleChanged;
        }

        protected override void OnControlRemoved(ControlEventArgs e)
        {
            base.OnControlRemoved(e);
            e.Control.VisibleChanged -= ChildVisibleChanged;
        }

        private void ChildVisibleChanged(object sender, EventArgs e)
        {
            PerformLayout();
        }
    }

    /// <summary>Base of the parts of a DocumentDockContainer.</summary>
    public abstract class DocumentBaseContainer
    {
    }

    /// <summary>A Bar with its share of a dock site.</summary>
    public class DocumentBarContainer : DocumentBaseContainer
    {
        /// <summary>Creates the part for a bar with its width and height.</summary>
        public DocumentBarContainer(Bar bar, int width, int height)
        {
            Bar = bar;
            Width = width;
            Height = height;
        }

        /// <summary>The bar.</summary>
        public Bar Bar { get; private set; }

        /// <summary>Width share.</summary>
        public int Width { get; private set; }

        /// <summary>Height share.</summary>
        public int Height { get; private set; }
    }

    /// <summary>Arrangement of the bars of a dock site.</summary>
    public class DocumentDockContainer : DocumentBaseContainer
    {
        private readonly List<DocumentBaseContainer> _documents = new List<DocumentBaseContainer>();

        /// <summary>Creates an empty arrangement.</summary>
        public DocumentDockContainer()
        {
            Orientation = eOrientation.Horizontal;
        }

        /// <summary>Creates an arrangement of the given parts.</summary>
        public DocumentDockContainer(DocumentBaseContainer[] documents, eOrientation orientation)
        {
            _documents.AddRange(documents);
            Orientation = orientation;
        }

        /// <summary>Side by side (Horizontal) or one above the other (Vertical).</summary>
        public eOrientation Orientation { get; private set; }

        internal int GetWeight(Bar bar, bool vertical)
        {
            foreach (DocumentBaseContainer document in _documents)
            {
                DocumentBarContainer barContainer = document as DocumentBarContainer;
                if (barContainer != null && barContainer.Bar == bar)
                {
                    return vertical ? barContainer.Height : barContainer.Width;
                }
            }
            return 0;
        }
    }

    /// <summary>
    /// The panel inside a dock-container tab.
    /// </summary>
    public class PanelDockContainer : PanelEx
    {
    }

    /// <summary>List of shortcuts.</summary>
    public class ShortcutsCollection : List<eShortcut>
    {
    }

    /// <summary>
    /// Holds the dock sites of a form or user control and saves and loads their sizes and which
    /// bars and tabs are visible and selected.
    /// </summary>
    public class DotNetBarManager : Component
    {
        /// <summary>Handler of Bar.DockTabChange.</summary>
        public delegate void DockTabChangeEventHandler(object sender, DockTabChangeEventArgs e);

        private readonly ShortcutsCollection _autoDispatchShortcuts = new ShortcutsCollection();

        /// <summary>Creates a manager without a container.</summary>
        public DotNetBarManager()
        {
        }

        /// <summary>Creates a manager inside a container.</summary>
        public DotNetBarManager(IContainer container)
        {
            if (container != null)
            {
                container.Add(this);
            }
        }

        /// <summary>Shortcuts passed on to the focused control; kept.</summary>
        public ShortcutsCollection AutoDispatchShortcuts
        {
            get { return _autoDispatchShortcuts; }
        }

        /// <summary>Dock site at the bottom.</summary>
        public DockSite BottomDockSite { get; set; }

        /// <summary>Dock site in the middle.</summary>
        public DockSite FillDockSite { get; set; }

        /// <summary>Dock site on the left.</summary>
        public DockSite LeftDockSite { get; set; }

        /// <summary>Dock site on the right.</summary>
        public DockSite RightDockSite { get; set; }

        /// <summary>Dock site at the top.</summary>
        public DockSite TopDockSite { get; set; }

        /// <summary>Toolbar site at the bottom.</summary>
        public DockSite ToolbarBottomDockSite { get; set; }

        /// <summary>Toolbar site on the left.</summary>
        public DockSite ToolbarLeftDockSite { get; set; }

        /// <summary>Toolbar site on the right.</summary>
        public DockSite ToolbarRightDockSite { get; set; }

        /// <summary>Toolbar site at the top.</summary>
        public DockSite ToolbarTopDockSite { get; set; }

        /// <summary>Whether docked bars take the full edge; kept.</summary>
        public bool EnableFullSizeDock { get; set; }

        /// <summary>Licence text of the original library; kept.</summary>
        public string LicenseKey { get; set; }

        /// <summary>Form that hosts the sites.</summary>
        public Form ParentForm { get; set; }

        /// <summary>User control that hosts the sites.</summary>
        public UserControl ParentUserControl { get; set; }

        /// <summary>Visual style; kept.</summary>
        public eDotNetBarStyle Style { get; set; }

        /// <summary>
        /// Writes the size of each dock site along a form edge and, per bar, which tabs are visible
        /// and which is selected.
        /// </summary>
        public void SaveLayout(string fileName)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("layout");
            doc.AppendChild(root);
            foreach (DockSite site in new DockSite[] { LeftDockSite, RightDockSite, TopDockSite, BottomDockSite })
            {
                if (site != null)
                {
                    XmlElement siteElement = doc.CreateElement("site");
                    siteElement.SetAttribute("name", site.Name);
                    siteElement.SetAttribute("size", (IsSideSite(site) ? site.Width : site.Height).ToString(CultureInfo.InvariantCulture));
                    root.AppendChild(siteElement);
                }
            }
            foreach (Bar bar in GetBars())
            {
                XmlElement barElement = doc.CreateElement("bar");
                barElement.SetAttribute("name", bar.Name);
                foreach (BaseItem item in bar.Items)
                {
                    DockContainerItem dci = item as DockContainerItem;
                    if (dci == null)
                    {
                        continue;
                    }
                    XmlElement itemElement = doc.CreateElement("item");
                    itemElement.SetAttribute("name", dci.Name);
                    itemElement.SetAttribute("visible", dci.Visible ? "1" : "0");
                    itemElement.SetAttribute("selected", dci.Selected ? "1" : "0");
                    barElement.AppendChild(itemElement);
                }
                root.AppendChild(barElement);
            }
            doc.Save(fileName);
        }

        /// <summary>
        /// Applies a layout written by SaveLayout. A missing, empty or unreadable file leaves the
        /// layout as it is.
        /// </summary>
        public void LoadLayout(string fileName)
        {
            if (!File.Exists(fileName) || new FileInfo(fileName).Length == 0)
            {
                return;
            }
            XmlDocument doc = new XmlDocument();
            try
            {
                doc.Load(fileName);
            }
            catch (XmlException)
            {
                return;
            }
            foreach (XmlElement siteElement in doc.GetElementsByTagName("site"))
            {
                DockSite site = Array.Find(new DockSite[] { LeftDockSite, RightDockSite, TopDockSite, BottomDockSite },
                    delegate(DockSite s) { return s != null && s.Name == siteElement.GetAttribute("name"); });
                int size;
                if (site != null && int.TryParse(siteElement.GetAttribute("size"), NumberStyles.Integer, CultureInfo.InvariantCulture, out size))
                {
                    if (IsSideSite(site))
                    {
                        site.Width = size;
                    }
                    else
                    {
                        site.Height = size;
                    }
                }
            }
            List<Bar> bars = GetBars();
            foreach (XmlElement barElement in doc.GetElementsByTagName("bar"))
            {
                Bar bar = bars.Find(delegate(Bar b) { return b.Name == barElement.GetAttribute("name"); });
                if (bar == null)
                {
                    continue;
                }
                foreach (XmlElement itemElement in barElement.GetElementsByTagName("item"))
                {
                    DockContainerItem dci = bar.Items[itemElement.GetAttribute("name")] as DockContainerItem;
                    if (dci == null)
                    {
                        continue;
                    }
                    dci.Visible = itemElement.GetAttribute("visible") != "0";
                    if (itemElement.GetAttribute("selected") == "1")
                    {
                        dci.Selected = true;
                    }
                }
            }
        }

        private static bool IsSideSite(DockSite site)
        {
            return site.Dock == DockStyle.Left || site.Dock == DockStyle.Right;
        }

        private List<Bar> GetBars()
        {
            List<Bar> bars = new List<Bar>();
            DockSite[] sites = new DockSite[] { LeftDockSite, RightDockSite, TopDockSite, BottomDockSite, FillDockSite,
                ToolbarLeftDockSite, ToolbarRightDockSite, ToolbarTopDockSite, ToolbarBottomDockSite };
            foreach (DockSite site in sites)
            {
                if (site == null)
                {
                    continue;
                }
                foreach (Control child in site.Controls)
                {
                    Bar bar = child as Bar;
                    if (bar != null && !bars.Contains(bar))
                    {
                        bars.Add(bar);
                    }
                }
            }
            return bars;
        }
    }

    /// <summary>Helpers for bars.</summary>
    public static class BarUtilities
    {
        /// <summary>Shows or hides a dock-container tab; a bar without visible tabs hides.</summary>
        public static void SetDockContainerVisible(DockContainerItem item, bool visible)
        {
            item.Visible = visible;
        }
    }

    #endregion
}
