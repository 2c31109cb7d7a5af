// Stand-in for TeeChart, written from the callers.
using System;
using System.Collections.Generic;
using System.Drawing;
using Steema.TeeChart.Drawing;

namespace Steema.TeeChart.Tools
{
    /// <summary>
    /// Handler of <see cref="CursorTool.Change"/>.
    /// </summary>
    public delegate void CursorChangeEventHandler(object sender, CursorChangeEventArgs e);

    /// <summary>
    /// Orientations of the cursor line.
    /// </summary>
    public enum CursorToolStyles
    {
        /// <summary>A vertical line at an X value.</summary>
        Vertical
    }

    /// <summary>
    /// Arguments of <see cref="CursorTool.Change"/>: where the cursor now is.
    /// </summary>
    public class CursorChangeEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the X value of the cursor.
        /// </summary>
        public double XValue { get; internal set; }
    }

    /// <summary>
    /// A tool that works on a chart, drawn over the series.
    /// </summary>
    public abstract class Tool
    {
        /// <summary>
        /// Gets or sets the chart the tool works on.
        /// </summary>
        internal TChart Chart { get; set; }

        /// <summary>
        /// Draws the tool over the plot area.
        /// </summary>
        internal abstract void Draw(Graphics g, Rectangle plot);

        /// <summary>
        /// Gives whether the tool takes a mouse press at the point; it then gets the moves until release.
        /// </summary>
        internal abstract bool MouseDown(Point point);

        /// <summary>
        /// Handles a mouse move while the tool has the mouse.
        /// </summary>
        internal abstract void MouseDrag(Point point);
    }

    /// <summary>
    /// The tools of a chart.
    /// </summary>
    public class ToolsCollection
    {
        private readonly TChart _chart;
        private readonly List<Tool> _list = new List<Tool>();

        internal ToolsCollection(TChart chart)
        {
            _chart = chart;
        }

        /// <summary>
        /// Adds a tool to the chart.
        /// </summary>
        public Tool Add(Tool tool)
        {
            tool.Chart = _chart;
            _list.Add(tool);
            _chart.Invalidate();
            return tool;
        }

        internal List<Tool> List
        {
            get { return _list; }
        }
    }

    /// <summary>
    /// A cursor line at an X value, which the user drags with the mouse.
    /// </summary>
    public class CursorTool : Tool
    {
        #region Fields

        private readonly ChartPen _pen = new ChartPen(Color.Black);
        private CursorToolStyles _style = CursorToolStyles.Vertical;
        private double _xValue;

        #endregion

        #region Events

        /// <summary>
        /// Raised whenever <see cref="XValue"/> is set, also in code and to the same value, and when the line is dragged.
        /// </summary>
        public event CursorChangeEventHandler Change;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the pen of the line.
        /// </summary>
        public ChartPen Pen
        {
            get { return _pen; }
        }

        /// <summary>
        /// Gets or sets the orientation of the line.
        /// </summary>
        public CursorToolStyles Style
        {
            get { return _style; }
            set { _style = value; }
        }

        /// <summary>
        /// Gets or sets the X value of the line; setting it raises <see cref="Change"/>.
        /// </summary>
        public double XValue
        {
            get { return _xValue; }
            set
            {
                _xValue = value;
                if (Chart != null)
                    Chart.Invalidate();
                OnChange();
            }
        }

        #endregion

        #region Internal methods

        internal override void Draw(Graphics g, Rectangle plot)
        {
            if (!_pen.Visible || Chart == null)
                return;

            double x = Chart.Axes.Bottom.CalcPos(_xValue);
            if (double.IsNaN(x) || x < plot.Left || x > plot.Right)
                return;

            using (Pen pen = _pen.CreatePen(Color.Black))
            {
                g.DrawLine(pen, (float)x, plot.Top, (float)x, plot.Bottom);
            }
        }

        internal override bool MouseDown(Point point)
        {
            if (Chart == null)
                return false;

            double x = Chart.Axes.Bottom.CalcPos(_xValue);
            return !double.IsNaN(x) && Math.Abs(point.X - x) <= 4;
        }

        internal override void MouseDrag(Point point)
        {
            XValue = Chart.Axes.Bottom.CalcValue(point.X);
        }

        #endregion

        #region Private methods

        private void OnChange()
        {
            CursorChangeEventHandler handler = Change;
            if (handler != null)
            {
                CursorChangeEventArgs e = new CursorChangeEventArgs();
                e.XValue = _xValue;
                handler(this, e);
            }
        }

        #endregion
    }
}
