// Stand-in for the DotNetBar library (plain controls, forms and style objects), written from
// the callers only. The controls are the Windows Forms controls they extend, with the extra
// properties the designer files set.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    #region Enums

    /// <summary>Visual style of controls and bars.</summary>
    public enum eDotNetBarStyle
    {
        OfficeXP,
        Office2003,
        VS2005,
        Office2007,
        StyleManagerControlled
    }

    /// <summary>Part of the colour scheme a colour is taken from.</summary>
    public enum eColorSchemePart
    {
        None,
        BarBackground,
        MenuToolbarButtonText,
        PanelBackground,
        PanelBackground2,
        PanelBorder,
        PanelText
    }

    /// <summary>Colour table of a ButtonX.</summary>
    public enum eButtonColor
    {
        BlueWithBackground,
        Office2007WithBackground,
        OrangeWithBackground
    }

    /// <summary>Border of an ItemStyle.</summary>
    public enum eBorderType
    {
        None,
        SingleLine
    }

    /// <summary>Border side type of an ElementStyle.</summary>
    public enum eStyleBorderType
    {
        None,
        Solid
    }

    #endregion

    #region Style objects

    /// <summary>
    /// Style of an element (tree node, label background, border...). Only TextColor and
    /// BackColor are drawn by the stand-in controls; the rest is kept.
    /// </summary>
    [ToolboxItem(false)]
    public class ElementStyle : Component
    {
        /// <summary>Creates an empty style.</summary>
        public ElementStyle()
        {
            Class = string.Empty;
            Name = string.Empty;
            Description = string.Empty;
        }

        /// <summary>Name of a predefined style class; kept.</summary>
        public string Class { get; set; }

        /// <summary>Style name.</summary>
        public string Name { get; set; }

        /// <summary>Description.</summary>
        public string Description { get; set; }

        /// <summary>Text colour; Empty for the control's colour.</summary>
        public Color TextColor { get; set; }

        /// <summary>Background colour; Empty for none.</summary>
        public Color BackColor { get; set; }

        /// <summary>Second gradient colour; kept.</summary>
        public Color BackColor2 { get; set; }

        /// <summary>Gradient angle; kept.</summary>
        public int BackColorGradientAngle { get; set; }

        /// <summary>Border colour; kept.</summary>
        public Color BorderColor { get; set; }

        /// <summary>Border type; kept.</summary>
        public eStyleBorderType BorderBottom { get; set; }

        /// <summary>Border width; kept.</summary>
        public int BorderBottomWidth { get; set; }

        /// <summary>Border type; kept.</summary>
        public eStyleBorderType BorderLeft { get; set; }

        /// <summary>Border width; kept.</summary>
        public int BorderLeftWidth { get; set; }

        /// <summary>Border type; kept.</summary>
        public eStyleBorderType BorderRight { get; set; }

        /// <summary>Border width; kept.</summary>
        public int BorderRightWidth { get; set; }

        /// <summary>Border type; kept.</summary>
        public eStyleBorderType BorderTop { get; set; }

        /// <summary>Border width; kept.</summary>
        public int BorderTopWidth { get; set; }

        /// <summary>Corner rounding; kept.</summary>
        public int CornerDiameter { get; set; }

        /// <summary>Inner spacing; kept.</summary>
        public int PaddingBottom { get; set; }

        /// <summary>Inner spacing; kept.</summary>
        public int PaddingLeft { get; set; }

        /// <summary>Inner spacing; kept.</summary>
        public int PaddingRight { get; set; }

        /// <summary>Inner spacing; kept.</summary>
        public int PaddingTop { get; set; }
    }

    /// <summary>A colour that may come from the colour scheme.</summary>
    public class ColorEx
    {
        /// <summary>Creates an empty colour.</summary>
        public ColorEx()
        {
            Alpha = 255;
        }

        /// <summary>The colour; Empty when unset.</summary>
        public Color Color { get; set; }

        /// <summary>Opacity 0..255.</summary>
        public int Alpha { get; set; }

        /// <summary>Scheme part the colour is taken from when Color is Empty.</summary>
        public eColorSchemePart ColorSchemePart { get; set; }

        /// <summary>The colour to draw with, or Empty.</summary>
        internal Color Resolve()
        {
            if (!Color.IsEmpty)
            {
                return Color.FromArgb(Math.Max(0, Math.Min(255, Alpha)), Color);
            }
            switch (ColorSchemePart)
            {
                case eColorSchemePart.PanelBackground:
                case eColorSchemePart.BarBackground:
                    return Color.FromArgb(221, 231, 238);
                case eColorSchemePart.PanelBackground2:
                    return Color.FromArgb(199, 211, 222);
                case eColorSchemePart.PanelBorder:
                    return Color.FromArgb(101, 147, 207);
                case eColorSchemePart.PanelText:
                case eColorSchemePart.MenuToolbarButtonText:
                    return Color.FromArgb(21, 66, 139);
                default:
                    return Color.Empty;
            }
        }
    }

    /// <summary>Look of a PanelEx: colours, border and text alignment.</summary>
    public class ItemStyle
    {
        private readonly ColorEx _backColor1 = new ColorEx();
        private readonly ColorEx _backColor2 = new ColorEx();
        private readonly ColorEx _borderColor = new ColorEx();
        private readonly ColorEx _foreColor = new ColorEx();

        /// <summary>Text alignment.</summary>
        public StringAlignment Alignment { get; set; }

        /// <summary>First background colour.</summary>
        public ColorEx BackColor1
        {
            get { return _backColor1; }
        }

        /// <summary>Second background colour (gradient end).</summary>
        public ColorEx BackColor2
        {
            get { return _backColor2; }
        }

        /// <summary>Border colour.</summary>
        public ColorEx BorderColor
        {
            get { return _borderColor; }
        }

        /// <summary>Text colour.</summary>
        public ColorEx ForeColor
        {
            get { return _foreColor; }
        }

        /// <summary>Border type.</summary>
        public eBorderType Border { get; set; }

        /// <summary>Gradient angle in degrees.</summary>
        public int GradientAngle { get; set; }
    }

    /// <summary>Colour schemes.</summary>
    public static class RibbonPredefinedColorSchemes
    {
        /// <summary>Switches the colour table; the stand-in keeps one look, so nothing changes.</summary>
        public static void ChangeOffice2007ColorTable(Control control, Rendering.eOffice2007ColorScheme scheme)
        {
        }
    }

    #endregion

    #region Controls

    /// <summary>A push button.</summary>
    public class ButtonX : Button
    {
        /// <summary>Colour table; kept.</summary>
        public eButtonColor ColorTable { get; set; }

        /// <summary>Whether focus cues are drawn; kept.</summary>
        public bool FocusCuesEnabled { get; set; }
    }

    /// <summary>A button that lets the user pick a colour in a colour dialog.</summary>
    public class ColorPickerButton : ButtonX
    {
        private Color _selectedColor = Color.Black;

        /// <summary>Raised when the chosen colour changes.</summary>
        public event EventHandler SelectedColorChanged;

        /// <summary>The chosen colour.</summary>
        public Color SelectedColor
        {
            get { return _selectedColor; }
            set
            {
                if (_selectedColor == value)
                {
                    return;
                }
                _selectedColor = value;
                Invalidate();
                if (SelectedColorChanged != null)
                {
                    SelectedColorChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>Opens the colour dialog and keeps its choice.</summary>
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            using (ColorDialog dialog = new ColorDialog())
            {
                dialog.Color = _selectedColor;
                if (dialog.ShowDialog(FindForm()) == DialogResult.OK)
                {
                    SelectedColor = dialog.Color;
                }
            }
        }

        /// <summary>Draws the chosen colour as a bar under the text.</summary>
        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            using (SolidBrush brush = new SolidBrush(_selectedColor))
            {
                pevent.Graphics.FillRectangle(brush, 4, Height - 8, Width - 8, 4);
            }
        }
    }

    /// <summary>A text label.</summary>
    public class LabelX : Label
    {
        private readonly ElementStyle _backgroundStyle = new ElementStyle();
        private StringAlignment _textAlignment = StringAlignment.Near;

        /// <summary>Creates a label with vertically centred text.</summary>
        public LabelX()
        {
            TextAlign = ContentAlignment.MiddleLeft;
        }

        /// <summary>Background style; kept.</summary>
        public ElementStyle BackgroundStyle
        {
            get { return _backgroundStyle; }
        }

        /// <summary>Horizontal text alignment.</summary>
        public StringAlignment TextAlignment
        {
            get { return _textAlignment; }
            set
            {
                _textAlignment = value;
                TextAlign = value == StringAlignment.Center ? ContentAlignment.MiddleCenter
                    : value == StringAlignment.Far ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft;
            }
        }
    }

    /// <summary>A panel drawn with the colours of its Style.</summary>
    public class PanelEx : Panel
    {
        private readonly ItemStyle _style = new ItemStyle();

        /// <summary>Creates the panel.</summary>
        public PanelEx()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
        }

        /// <summary>Colours, border and text alignment.</summary>
        public ItemStyle Style
        {
            get { return _style; }
        }

        /// <summary>Colour behind the panel; kept.</summary>
        public Color CanvasColor { get; set; }

        /// <summary>Visual style; kept.</summary>
        public eDotNetBarStyle ColorSchemeStyle { get; set; }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            Color back1 = _style.BackColor1.Resolve();
            Color back2 = _style.BackColor2.Resolve();
            if (back1.IsEmpty || ClientRectangle.Width <= 0 || ClientRectangle.Height <= 0)
            {
                base.OnPaintBackground(e);
                return;
            }
            if (back2.IsEmpty)
            {
                back2 = back1;
            }
            using (LinearGradientBrush brush = new LinearGradientBrush(ClientRectangle, back1, back2, _style.GradientAngle))
            {
                e.Graphics.FillRectangle(brush, ClientRectangle);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_style.Border == eBorderType.SingleLine)
            {
                Color border = _style.BorderColor.Resolve();
                using (Pen pen = new Pen(border.IsEmpty ? SystemColors.ControlDark : border))
                {
                    e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
                }
            }
            if (!string.IsNullOrEmpty(Text))
            {
                Color fore = _style.ForeColor.Resolve();
                using (StringFormat format = new StringFormat())
                using (Brush brush = new SolidBrush(fore.IsEmpty ? ForeColor : fore))
                {
                    format.Alignment = _style.Alignment;
                    format.LineAlignment = StringAlignment.Center;
                    e.Graphics.DrawString(Text, Font, brush, ClientRectangle, format);
                }
            }
        }
    }

    /// <summary>Data of ExpandablePanel.ExpandedChanged.</summary>
    public class ExpandedChangeEventArgs : EventArgs
    {
        /// <summary>Creates the data.</summary>
        public ExpandedChangeEventArgs(bool newExpandedValue)
        {
            NewExpandedValue = newExpandedValue;
        }

        /// <summary>The Expanded value after the change.</summary>
        public bool NewExpandedValue { get; private set; }
    }

    /// <summary>Handler of ExpandablePanel.ExpandedChanged.</summary>
    public delegate void ExpandChangeEventHandler(object sender, ExpandedChangeEventArgs e);

    /// <summary>
    /// A panel with a title bar; a click on the title collapses it to the title or expands it.
    /// </summary>
    public class ExpandablePanel : PanelEx
    {
        private readonly Label _title;
        private bool _expanded = true;
        private int _expandedHeight;

        /// <summary>Creates an expanded panel.</summary>
        public ExpandablePanel()
        {
            _title = new Label();
            _title.Dock = DockStyle.Top;
            _title.Height = 24;
            _title.TextAlign = ContentAlignment.MiddleLeft;
            _title.BackColor = Color.FromArgb(199, 211, 222);
            _title.Click += delegate { Expanded = !Expanded; };
            Controls.Add(_title);
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control != _title)
            {
                // The title is docked first so that filled content takes the rest.
                _title.SendToBack();
            }
        }

        /// <summary>Text of the title bar.</summary>
        public string TitleText
        {
            get { return _title.Text; }
            set { _title.Text = value; }
        }

        /// <summary>Height of the title bar.</summary>
        public int TitleHeight
        {
            get { return _title.Height; }
            set { _title.Height = value; }
        }

        /// <summary>Whether the panel shows its content or only its title.</summary>
        public bool Expanded
        {
            get { return _expanded; }
            set
            {
                if (value == _expanded)
                {
                    return;
                }
                _expanded = value;
                if (!value)
                {
                    _expandedHeight = Height;
                    Height = _title.Height;
                }
                else if (_expandedHeight > 0)
                {
                    Height = _expandedHeight;
                }
                ExpandChangeEventHandler handler = ExpandedChanged;
                if (handler != null)
                {
                    handler(this, new ExpandedChangeEventArgs(value));
                }
            }
        }

        /// <summary>Raised after Expanded changed.</summary>
        public event ExpandChangeEventHandler ExpandedChanged;
    }

    /// <summary>A form with a title text.</summary>
    public class Office2007Form : Form
    {
        private string _titleText = string.Empty;

        /// <summary>Text shown in the title bar; it also becomes the form's Text.</summary>
        public string TitleText
        {
            get { return _titleText; }
            set
            {
                _titleText = value ?? string.Empty;
                if (_titleText.Length > 0)
                {
                    Text = _titleText;
                }
            }
        }
    }

    #endregion
}

namespace DevComponents.DotNetBar.Rendering
{
    /// <summary>Predefined colour schemes.</summary>
    public enum eOffice2007ColorScheme
    {
        Blue,
        Silver,
        Black
    }
}

namespace DevComponents.DotNetBar.SuperGrid
{
    /// <summary>Placeholder so that the namespace exists; no SuperGrid type is used.</summary>
    internal static class SuperGridNamespace
    {
    }
}

namespace DevComponents.DotNetBar.Controls
{
    /// <summary>A text box.</summary>
    public class TextBoxX : TextBox
    {
        private readonly ElementStyle _border = new ElementStyle();

        /// <summary>Border style; kept.</summary>
        public ElementStyle Border
        {
            get { return _border; }
        }
    }

    /// <summary>A combo box; owner-drawn modes draw the item text plainly.</summary>
    public class ComboBoxEx : ComboBox
    {
        /// <summary>Whether focus cues are drawn; kept.</summary>
        public bool FocusCuesEnabled { get; set; }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0 && e.Index < Items.Count)
            {
                TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), e.Font, e.Bounds,
                    (e.State & DrawItemState.Selected) != 0 ? SystemColors.HighlightText : e.ForeColor,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }

    /// <summary>A check box.</summary>
    public class CheckBoxX : CheckBox
    {
        private readonly ElementStyle _backgroundStyle = new ElementStyle();

        /// <summary>Background style; kept.</summary>
        public ElementStyle BackgroundStyle
        {
            get { return _backgroundStyle; }
        }

        /// <summary>Value that stands for the checked state; kept.</summary>
        public object CheckValue { get; set; }

        /// <summary>Visual style; kept.</summary>
        public eDotNetBarStyle Style { get; set; }
    }

    /// <summary>A list view.</summary>
    public class ListViewEx : ListView
    {
        private readonly ElementStyle _border = new ElementStyle();

        /// <summary>Border style; kept.</summary>
        public ElementStyle Border
        {
            get { return _border; }
        }
    }

    /// <summary>A data grid view.</summary>
    public class DataGridViewX : DataGridView
    {
        /// <summary>Whether the selection is drawn emphasized; kept.</summary>
        public bool PaintEnhancedSelection { get; set; }
    }

    /// <summary>A grid text cell with an input mask (edited as plain text).</summary>
    public class DataGridViewMaskedTextCell : DataGridViewTextBoxCell
    {
        /// <summary>The input mask, e.g. "00:00:00".</summary>
        public string Mask { get; set; }

        public override object Clone()
        {
            DataGridViewMaskedTextCell clone = (DataGridViewMaskedTextCell)base.Clone();
            clone.Mask = Mask;
            return clone;
        }
    }
}
