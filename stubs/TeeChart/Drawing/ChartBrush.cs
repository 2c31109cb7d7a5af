// Stand-in for TeeChart, written from the callers.
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Steema.TeeChart.Drawing
{
    /// <summary>
    /// A fill of the chart: panel, walls, legend, pointers and fonts.
    /// </summary>
    public class ChartBrush
    {
        #region Fields

        private Color _color;
        private readonly Gradient _gradient = new Gradient();
        private bool _visible = true;

        #endregion

        #region Constructors

        /// <summary>
        /// Creates a visible brush of the given colour.
        /// </summary>
        internal ChartBrush(Color color)
        {
            _color = color;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the fill colour.
        /// </summary>
        public Color Color
        {
            get { return _color; }
            set { _color = value; }
        }

        /// <summary>
        /// Gets the gradient, used instead of the colour when it is visible.
        /// </summary>
        public Gradient Gradient
        {
            get { return _gradient; }
        }

        /// <summary>
        /// Gets or sets whether the area is filled.
        /// </summary>
        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; }
        }

        #endregion

        #region Internal methods

        /// <summary>
        /// Fills the rectangle with the colour or the gradient, if the brush is visible.
        /// </summary>
        internal void Fill(Graphics g, Rectangle rect)
        {
            if (!_visible || rect.Width <= 0 || rect.Height <= 0)
                return;

            if (_gradient.Visible)
            {
                using (LinearGradientBrush brush = new LinearGradientBrush(rect, _gradient.StartColor, _gradient.EndColor, _gradient.Direction))
                {
                    if (_gradient.UseMiddle && !_gradient.MiddleColor.IsEmpty)
                    {
                        ColorBlend blend = new ColorBlend(3);
                        blend.Colors = new Color[] { _gradient.StartColor, _gradient.MiddleColor, _gradient.EndColor };
                        blend.Positions = new float[] { 0f, 0.5f, 1f };
                        brush.InterpolationColors = blend;
                    }
                    g.FillRectangle(brush, rect);
                }
                return;
            }

            using (SolidBrush brush = new SolidBrush(_color))
            {
                g.FillRectangle(brush, rect);
            }
        }

        #endregion
    }

    /// <summary>
    /// A colour gradient of a <see cref="ChartBrush"/>.
    /// </summary>
    public class Gradient
    {
        #region Fields

        private LinearGradientMode _direction = LinearGradientMode.Vertical;
        private Color _endColor = Color.Gray;
        private Color _middleColor = Color.Empty;
        private Color _startColor = Color.White;
        private bool _useMiddle;
        private bool _visible;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the direction of the gradient.
        /// </summary>
        public LinearGradientMode Direction
        {
            get { return _direction; }
            set { _direction = value; }
        }

        /// <summary>
        /// Gets or sets the colour at the end.
        /// </summary>
        public Color EndColor
        {
            get { return _endColor; }
            set { _endColor = value; }
        }

        /// <summary>
        /// Gets or sets the colour in the middle (used with <see cref="UseMiddle"/>).
        /// </summary>
        public Color MiddleColor
        {
            get { return _middleColor; }
            set { _middleColor = value; }
        }

        /// <summary>
        /// Gets or sets the colour at the start.
        /// </summary>
        public Color StartColor
        {
            get { return _startColor; }
            set { _startColor = value; }
        }

        /// <summary>
        /// Gets or sets whether the middle colour is used.
        /// </summary>
        public bool UseMiddle
        {
            get { return _useMiddle; }
            set { _useMiddle = value; }
        }

        /// <summary>
        /// Gets or sets whether the gradient is drawn instead of the plain colour.
        /// </summary>
        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; }
        }

        #endregion
    }
}
