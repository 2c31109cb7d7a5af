// Stand-in for TeeChart, written from the callers.
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Steema.TeeChart.Drawing
{
    /// <summary>
    /// A pen of the chart: axis lines, grids, ticks, series lines and tool lines.
    /// </summary>
    public class ChartPen
    {
        #region Fields

        private Color _color;
        private DashCap _dashCap = DashCap.Flat;
        private LineCap _endCap = LineCap.Flat;
        private int _length;
        private DashStyle _style = DashStyle.Solid;
        private bool _visible = true;
        private int _width = 1;

        #endregion

        #region Constructors

        /// <summary>
        /// Creates a visible solid pen of the given colour.
        /// </summary>
        internal ChartPen(Color color)
        {
            _color = color;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the colour of the pen.
        /// </summary>
        public Color Color
        {
            get { return _color; }
            set { _color = value; }
        }

        /// <summary>
        /// Gets or sets the cap of the dashes.
        /// </summary>
        public DashCap DashCap
        {
            get { return _dashCap; }
            set { _dashCap = value; }
        }

        /// <summary>
        /// Gets or sets the cap at the ends of the lines.
        /// </summary>
        public LineCap EndCap
        {
            get { return _endCap; }
            set { _endCap = value; }
        }

        /// <summary>
        /// Gets or sets the length in pixels (for tick pens).
        /// </summary>
        public int Length
        {
            get { return _length; }
            set { _length = value; }
        }

        /// <summary>
        /// Gets or sets the dash style.
        /// </summary>
        public DashStyle Style
        {
            get { return _style; }
            set { _style = value; }
        }

        /// <summary>
        /// Gets or sets whether lines with this pen are drawn.
        /// </summary>
        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; }
        }

        /// <summary>
        /// Gets or sets the width in pixels.
        /// </summary>
        public int Width
        {
            get { return _width; }
            set { _width = value; }
        }

        #endregion

        #region Internal methods

        /// <summary>
        /// Makes a GDI+ pen from the settings; an empty colour is replaced by <paramref name="fallback"/>.
        /// </summary>
        internal Pen CreatePen(Color fallback)
        {
            Pen pen = new Pen(_color.IsEmpty ? fallback : _color, _width < 1 ? 1 : _width);
            pen.DashStyle = _style;
            pen.DashCap = _dashCap;
            pen.StartCap = _endCap;
            pen.EndCap = _endCap;
            return pen;
        }

        #endregion
    }
}
