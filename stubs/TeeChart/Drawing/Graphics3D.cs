// Stand-in for TeeChart, written from the callers.
using System.Drawing;

namespace Steema.TeeChart.Drawing
{
    /// <summary>
    /// The drawing surface handed to <c>TChart.AfterDraw</c> handlers, so that they can draw on the chart.
    /// </summary>
    public class Graphics3D
    {
        #region Fields

        private readonly Graphics _graphics;
        private readonly ChartPen _pen = new ChartPen(Color.Black);

        #endregion

        #region Constructors

        internal Graphics3D(Graphics graphics)
        {
            _graphics = graphics;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the pen used by <see cref="Line"/>.
        /// </summary>
        public ChartPen Pen
        {
            get { return _pen; }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Draws a line from (x0, y0) to (x1, y1) in pixels with <see cref="Pen"/>.
        /// </summary>
        public void Line(int x0, int y0, int x1, int y1)
        {
            if (!_pen.Visible)
                return;

            using (Pen pen = _pen.CreatePen(Color.Black))
            {
                _graphics.DrawLine(pen, x0, y0, x1, y1);
            }
        }

        #endregion
    }
}
