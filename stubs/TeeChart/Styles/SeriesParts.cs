// Stand-in for TeeChart, written from the callers.
using System.Drawing;
using Steema.TeeChart.Drawing;

namespace Steema.TeeChart.Styles
{
    /// <summary>
    /// Shapes of the point markers.
    /// </summary>
    public enum PointerStyles
    {
        /// <summary>A filled square.</summary>
        Rectangle,

        /// <summary>A filled ball.</summary>
        Sphere
    }

    /// <summary>
    /// Arrow heads of the mark callouts.
    /// </summary>
    public enum ArrowHeadStyles
    {
        /// <summary>No arrow head.</summary>
        None
    }

    /// <summary>
    /// How missing values are drawn.
    /// </summary>
    public enum TreatNullsStyle
    {
        /// <summary>A gap in the line.</summary>
        NullGapWithX
    }

    /// <summary>
    /// The value marks of a series (kept, not drawn).
    /// </summary>
    public class SeriesMarks
    {
        private readonly MarksCallout _callout = new MarksCallout();

        /// <summary>
        /// Gets the line from a mark to its point.
        /// </summary>
        public MarksCallout Callout
        {
            get { return _callout; }
        }
    }

    /// <summary>
    /// The line from a value mark to its point (kept, not drawn).
    /// </summary>
    public class MarksCallout
    {
        #region Fields

        private ArrowHeadStyles _arrowHead = ArrowHeadStyles.None;
        private int _arrowHeadSize = 8;
        private readonly ChartBrush _brush = new ChartBrush(Color.Black);
        private int _distance;
        private bool _draw3D;
        private int _length = 10;
        private PointerStyles _style = PointerStyles.Rectangle;
        private bool _visible;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the arrow head.
        /// </summary>
        public ArrowHeadStyles ArrowHead
        {
            get { return _arrowHead; }
            set { _arrowHead = value; }
        }

        /// <summary>
        /// Gets or sets the size of the arrow head.
        /// </summary>
        public int ArrowHeadSize
        {
            get { return _arrowHeadSize; }
            set { _arrowHeadSize = value; }
        }

        /// <summary>
        /// Gets the fill.
        /// </summary>
        public ChartBrush Brush
        {
            get { return _brush; }
        }

        /// <summary>
        /// Gets or sets the distance to the point.
        /// </summary>
        public int Distance
        {
            get { return _distance; }
            set { _distance = value; }
        }

        /// <summary>
        /// Gets or sets whether it is drawn in 3D.
        /// </summary>
        public bool Draw3D
        {
            get { return _draw3D; }
            set { _draw3D = value; }
        }

        /// <summary>
        /// Gets or sets the length.
        /// </summary>
        public int Length
        {
            get { return _length; }
            set { _length = value; }
        }

        /// <summary>
        /// Gets or sets the shape at the point.
        /// </summary>
        public PointerStyles Style
        {
            get { return _style; }
            set { _style = value; }
        }

        /// <summary>
        /// Gets or sets whether it is shown.
        /// </summary>
        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; }
        }

        #endregion
    }

    /// <summary>
    /// The markers drawn at the points of a series.
    /// </summary>
    public class SeriesPointer
    {
        #region Fields

        private readonly ChartBrush _brush = new ChartBrush(Color.Empty);
        private int _horizSize = 4;
        private readonly ChartPen _pen = new ChartPen(Color.Black);
        private PointerStyles _style = PointerStyles.Rectangle;
        private int _vertSize = 4;
        private bool _visible;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the fill; an empty colour means the series colour.
        /// </summary>
        public ChartBrush Brush
        {
            get { return _brush; }
        }

        /// <summary>
        /// Gets or sets the half width in pixels.
        /// </summary>
        public int HorizSize
        {
            get { return _horizSize; }
            set { _horizSize = value; }
        }

        /// <summary>
        /// Gets the outline pen.
        /// </summary>
        public ChartPen Pen
        {
            get { return _pen; }
        }

        /// <summary>
        /// Gets or sets the shape.
        /// </summary>
        public PointerStyles Style
        {
            get { return _style; }
            set { _style = value; }
        }

        /// <summary>
        /// Gets or sets the half height in pixels.
        /// </summary>
        public int VertSize
        {
            get { return _vertSize; }
            set { _vertSize = value; }
        }

        /// <summary>
        /// Gets or sets whether the markers are drawn.
        /// </summary>
        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; }
        }

        #endregion

        #region Internal methods

        /// <summary>
        /// Draws one marker centred on the point.
        /// </summary>
        internal void Draw(Graphics g, PointF point, Color seriesColor)
        {
            RectangleF rect = new RectangleF(point.X - _horizSize, point.Y - _vertSize, _horizSize * 2, _vertSize * 2);
            using (SolidBrush brush = new SolidBrush(_brush.Color.IsEmpty ? seriesColor : _brush.Color))
            {
                if (_style == PointerStyles.Sphere)
                    g.FillEllipse(brush, rect);
                else
                    g.FillRectangle(brush, rect);
            }

            if (!_pen.Visible)
                return;

            using (Pen pen = _pen.CreatePen(Color.Black))
            {
                if (_style == PointerStyles.Sphere)
                    g.DrawEllipse(pen, rect);
                else
                    g.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
            }
        }

        #endregion
    }
}
