// Stand-in for TeeChart, written from the callers.
using System;
using System.Drawing;
using Steema.TeeChart.Drawing;

namespace Steema.TeeChart
{
    /// <summary>
    /// Handler of <see cref="TChart.AfterDraw"/>: gets the drawing surface of the chart.
    /// </summary>
    public delegate void PaintChartEventHandler(object sender, Graphics3D g);

    /// <summary>
    /// A text of the chart with its font, fill and shadow (header, axis titles, legend).
    /// </summary>
    public class TextShape
    {
        #region Fields

        private readonly ChartBrush _brush = new ChartBrush(Color.White);
        private readonly ChartFont _font = new ChartFont();
        private string[] _lines = new string[0];
        private readonly Shadow _shadow = new Shadow();

        #endregion

        #region Properties

        /// <summary>
        /// Gets the fill behind the text.
        /// </summary>
        public ChartBrush Brush
        {
            get { return _brush; }
        }

        /// <summary>
        /// Gets the font of the text.
        /// </summary>
        public ChartFont Font
        {
            get { return _font; }
        }

        /// <summary>
        /// Gets or sets the text as lines.
        /// </summary>
        public string[] Lines
        {
            get { return _lines; }
            set { _lines = value ?? new string[0]; }
        }

        /// <summary>
        /// Gets the shadow of the shape.
        /// </summary>
        public Shadow Shadow
        {
            get { return _shadow; }
        }

        /// <summary>
        /// Gets the shape settings, which are those of this text itself.
        /// </summary>
        public TextShape Shape
        {
            get { return this; }
        }

        /// <summary>
        /// Gets or sets the text; the lines joined by line breaks.
        /// </summary>
        public string Text
        {
            get { return string.Join("\n", _lines); }
            set { _lines = string.IsNullOrEmpty(value) ? new string[0] : value.Replace("\r\n", "\n").Split('\n'); }
        }

        #endregion
    }

    /// <summary>
    /// The title above the chart.
    /// </summary>
    public class Header : TextShape
    {
        /// <summary>
        /// Creates the header, a little larger than the axis texts.
        /// </summary>
        internal Header()
        {
            Font.SizeFloat = 9f;
        }
    }

    /// <summary>
    /// The legend, a box listing the series titles.
    /// </summary>
    public class Legend : TextShape
    {
        #region Fields

        private readonly LegendSymbol _symbol = new LegendSymbol();
        private bool _visible = true;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the settings of the colour symbols in front of the titles.
        /// </summary>
        public LegendSymbol Symbol
        {
            get { return _symbol; }
        }

        /// <summary>
        /// Gets or sets whether the legend is drawn.
        /// </summary>
        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; }
        }

        #endregion
    }

    /// <summary>
    /// The colour symbol of a legend entry.
    /// </summary>
    public class LegendSymbol
    {
        private bool _squared;
        private bool _visible = true;

        /// <summary>
        /// Gets or sets whether the symbol is a square.
        /// </summary>
        public bool Squared
        {
            get { return _squared; }
            set { _squared = value; }
        }

        /// <summary>
        /// Gets or sets whether the symbol is drawn.
        /// </summary>
        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; }
        }
    }

    /// <summary>
    /// Units of the panel margins.
    /// </summary>
    public enum PanelMarginUnits
    {
        /// <summary>Percent of the chart width or height.</summary>
        Percent,

        /// <summary>Pixels.</summary>
        Pixels
    }

    /// <summary>
    /// The background panel of the chart with its margins.
    /// </summary>
    public class Panel
    {
        #region Fields

        private readonly Bevel _bevel = new Bevel();
        private int _borderRound;
        private readonly ChartBrush _brush = new ChartBrush(Color.White);
        private double _marginBottom = 3;
        private double _marginLeft = 3;
        private double _marginRight = 3;
        private double _marginTop = 4;
        private PanelMarginUnits _marginUnits = PanelMarginUnits.Percent;
        private readonly ChartPen _pen = new ChartPen(Color.Black);

        #endregion

        #region Constructors

        /// <summary>
        /// Creates the panel; its border pen is hidden.
        /// </summary>
        public Panel()
        {
            _pen.Visible = false;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the bevel (kept, not drawn).
        /// </summary>
        public Bevel Bevel
        {
            get { return _bevel; }
        }

        /// <summary>
        /// Gets or sets the rounding of the border corners (kept, not drawn).
        /// </summary>
        public int BorderRound
        {
            get { return _borderRound; }
            set { _borderRound = value; }
        }

        /// <summary>
        /// Gets the fill of the whole chart area.
        /// </summary>
        public ChartBrush Brush
        {
            get { return _brush; }
        }

        /// <summary>
        /// Gets or sets the bottom margin.
        /// </summary>
        public double MarginBottom
        {
            get { return _marginBottom; }
            set { _marginBottom = value; }
        }

        /// <summary>
        /// Gets or sets the left margin.
        /// </summary>
        public double MarginLeft
        {
            get { return _marginLeft; }
            set { _marginLeft = value; }
        }

        /// <summary>
        /// Gets or sets the right margin.
        /// </summary>
        public double MarginRight
        {
            get { return _marginRight; }
            set { _marginRight = value; }
        }

        /// <summary>
        /// Gets or sets the top margin.
        /// </summary>
        public double MarginTop
        {
            get { return _marginTop; }
            set { _marginTop = value; }
        }

        /// <summary>
        /// Gets or sets the unit of the margins.
        /// </summary>
        public PanelMarginUnits MarginUnits
        {
            get { return _marginUnits; }
            set { _marginUnits = value; }
        }

        /// <summary>
        /// Gets the border pen (drawn only when visible).
        /// </summary>
        public ChartPen Pen
        {
            get { return _pen; }
        }

        #endregion
    }

    /// <summary>
    /// One wall of the chart; only the back wall is drawn (behind the plot area).
    /// </summary>
    public class Wall
    {
        private readonly ChartBrush _brush = new ChartBrush(Color.White);
        private bool _visible = true;

        /// <summary>
        /// Gets the fill of the wall.
        /// </summary>
        public ChartBrush Brush
        {
            get { return _brush; }
        }

        /// <summary>
        /// Gets or sets whether the wall is drawn.
        /// </summary>
        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; }
        }
    }

    /// <summary>
    /// The walls of the chart.
    /// </summary>
    public class Walls
    {
        private readonly Wall _back = new Wall();
        private readonly Wall _bottom = new Wall();
        private readonly Wall _left = new Wall();
        private readonly Wall _right = new Wall();

        /// <summary>
        /// Gets the back wall, the fill behind the plot area.
        /// </summary>
        public Wall Back
        {
            get { return _back; }
        }

        /// <summary>
        /// Gets the bottom wall (3D only, kept).
        /// </summary>
        public Wall Bottom
        {
            get { return _bottom; }
        }

        /// <summary>
        /// Gets the left wall (3D only, kept).
        /// </summary>
        public Wall Left
        {
            get { return _left; }
        }

        /// <summary>
        /// Gets the right wall (3D only, kept).
        /// </summary>
        public Wall Right
        {
            get { return _right; }
        }
    }

    /// <summary>
    /// Directions in which the chart may be scrolled with the mouse.
    /// </summary>
    public enum ScrollModes
    {
        /// <summary>No scrolling.</summary>
        None
    }

    /// <summary>
    /// The mouse scrolling settings (the stand-in does not scroll).
    /// </summary>
    public class Scroll
    {
        private ScrollModes _allow = ScrollModes.None;

        /// <summary>
        /// Gets or sets the allowed directions.
        /// </summary>
        public ScrollModes Allow
        {
            get { return _allow; }
            set { _allow = value; }
        }
    }

    /// <summary>
    /// The mouse zoom settings. Dragging a rectangle to the lower right zooms in, dragging to the upper left undoes it.
    /// </summary>
    public class Zoom
    {
        private bool _animated;

        /// <summary>
        /// Gets or sets whether zooming is animated (kept; the stand-in zooms at once).
        /// </summary>
        public bool Animated
        {
            get { return _animated; }
            set { _animated = value; }
        }
    }
}
