// Stand-in for TeeChart, written from the callers.
using System.Drawing;

namespace Steema.TeeChart.Drawing
{
    /// <summary>
    /// Styles of the panel bevel.
    /// </summary>
    public enum BevelStyles
    {
        /// <summary>No bevel.</summary>
        None
    }

    /// <summary>
    /// The bevel around the chart panel (kept, not drawn).
    /// </summary>
    public class Bevel
    {
        private BevelStyles _outer = BevelStyles.None;

        /// <summary>
        /// Gets or sets the outer bevel.
        /// </summary>
        public BevelStyles Outer
        {
            get { return _outer; }
            set { _outer = value; }
        }
    }

    /// <summary>
    /// The shadow of a shape (kept, not drawn).
    /// </summary>
    public class Shadow
    {
        private readonly ChartBrush _brush = new ChartBrush(Color.DarkGray);

        /// <summary>
        /// Gets the brush of the shadow.
        /// </summary>
        public ChartBrush Brush
        {
            get { return _brush; }
        }
    }

    /// <summary>
    /// The 3D view settings of the chart. The stand-in always draws in 2D and keeps these values.
    /// </summary>
    public class Aspect
    {
        #region Fields

        private bool _orthogonal = true;
        private int _themeIndex;
        private bool _view3D;
        private double _zOffset;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets whether the 3D view is orthogonal.
        /// </summary>
        public bool Orthogonal
        {
            get { return _orthogonal; }
            set { _orthogonal = value; }
        }

        /// <summary>
        /// Gets or sets the index of the colour theme.
        /// </summary>
        public int ThemeIndex
        {
            get { return _themeIndex; }
            set { _themeIndex = value; }
        }

        /// <summary>
        /// Gets or sets whether the chart is shown in 3D.
        /// </summary>
        public bool View3D
        {
            get { return _view3D; }
            set { _view3D = value; }
        }

        /// <summary>
        /// Gets or sets the depth offset.
        /// </summary>
        public double ZOffset
        {
            get { return _zOffset; }
            set { _zOffset = value; }
        }

        #endregion
    }
}
