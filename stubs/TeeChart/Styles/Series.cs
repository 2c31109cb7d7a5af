// Stand-in for TeeChart, written from the callers.
using System.Collections.Generic;
using System.Drawing;
using Steema.TeeChart.Drawing;

namespace Steema.TeeChart.Styles
{
    /// <summary>
    /// A series of (x, y) points drawn against the bottom and left axes of its chart.
    /// </summary>
    public abstract class Series
    {
        #region Fields

        private TChart _chart;
        private Color _color = Color.Empty;
        private bool _colorEach;
        private readonly ChartPen _linePen = new ChartPen(Color.Empty);
        private readonly SeriesMarks _marks = new SeriesMarks();
        private bool _showInLegend = true;
        private string _title = string.Empty;
        private readonly ValueList _xValues = new ValueList(ValueListOrder.Ascending);
        private readonly ValueList _yValues = new ValueList(ValueListOrder.None);

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the colour of the series; it also becomes the colour of <see cref="LinePen"/>.
        /// </summary>
        public Color Color
        {
            get { return _color; }
            set
            {
                _color = value;
                _linePen.Color = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets whether each point gets its own colour (kept).
        /// </summary>
        public bool ColorEach
        {
            get { return _colorEach; }
            set { _colorEach = value; }
        }

        /// <summary>
        /// Gets the number of points.
        /// </summary>
        public int Count
        {
            get { return _xValues.Count; }
        }

        /// <summary>
        /// Gets the index of the first point inside the bottom axis range (or the one just before it), -1 when there are no points.
        /// </summary>
        public int FirstVisibleIndex
        {
            get
            {
                if (Count == 0 || _chart == null)
                    return Count == 0 ? -1 : 0;

                double min = System.Math.Min(_chart.Axes.Bottom.Minimum, _chart.Axes.Bottom.Maximum);
                int index = 0;
                while (index + 1 < Count && _xValues.Value[index + 1] <= min)
                    index++;
                return index;
            }
        }

        /// <summary>
        /// Gets the index of the last point inside the bottom axis range (or the one just after it), -1 when there are no points.
        /// </summary>
        public int LastVisibleIndex
        {
            get
            {
                if (Count == 0 || _chart == null)
                    return Count - 1;

                double max = System.Math.Max(_chart.Axes.Bottom.Minimum, _chart.Axes.Bottom.Maximum);
                int index = Count - 1;
                while (index > 0 && _xValues.Value[index - 1] >= max)
                    index--;
                return index;
            }
        }

        /// <summary>
        /// Gets the pen of the line through the points.
        /// </summary>
        public ChartPen LinePen
        {
            get { return _linePen; }
        }

        /// <summary>
        /// Gets the value marks (kept, not drawn).
        /// </summary>
        public SeriesMarks Marks
        {
            get { return _marks; }
        }

        /// <summary>
        /// Gets or sets whether the series is listed in the legend.
        /// </summary>
        public bool ShowInLegend
        {
            get { return _showInLegend; }
            set { _showInLegend = value; }
        }

        /// <summary>
        /// Gets or sets the title shown in the legend.
        /// </summary>
        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        /// <summary>
        /// Gets the X values.
        /// </summary>
        public ValueList XValues
        {
            get { return _xValues; }
        }

        /// <summary>
        /// Gets the Y values.
        /// </summary>
        public ValueList YValues
        {
            get { return _yValues; }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Adds a point; with ascending X values it is put in X order. Gives the index of the point.
        /// </summary>
        public int Add(double x, double y)
        {
            int index = _xValues.FindInsertIndex(x);
            _xValues.Insert(index, x);
            _yValues.Insert(index, y);
            if (_chart != null)
                _chart.PointAdded(x, y);
            return index;
        }

        /// <summary>
        /// Removes all points.
        /// </summary>
        public void Clear()
        {
            _xValues.Clear();
            _yValues.Clear();
            if (_chart != null)
            {
                _chart.AdjustAxes();
                _chart.Invalidate();
            }
        }

        #endregion

        #region Internal members

        /// <summary>
        /// Gets or sets the chart the series belongs to.
        /// </summary>
        internal TChart Chart
        {
            get { return _chart; }
            set { _chart = value; }
        }

        /// <summary>
        /// Gives the colour the series is drawn with.
        /// </summary>
        internal Color DrawColor(Color fallback)
        {
            if (!_linePen.Color.IsEmpty)
                return _linePen.Color;
            return _color.IsEmpty ? fallback : _color;
        }

        /// <summary>
        /// Draws the series into the plot area.
        /// </summary>
        internal abstract void Draw(Graphics g, Axis horizontal, Axis vertical, Color fallback);

        /// <summary>
        /// Maps the points to pixels; points a log axis can't show become null and split the line.
        /// </summary>
        internal PointF?[] CalcPoints(Axis horizontal, Axis vertical)
        {
            PointF?[] points = new PointF?[Count];
            for (int i = 0; i < Count; i++)
            {
                double x = horizontal.CalcPos(_xValues.Value[i]);
                double y = vertical.CalcPos(_yValues.Value[i]);
                if (double.IsNaN(x) || double.IsNaN(y) || double.IsInfinity(x) || double.IsInfinity(y))
                    continue;
                points[i] = new PointF((float)Clamp(x), (float)Clamp(y));
            }
            return points;
        }

        /// <summary>
        /// Draws the line through the points with <see cref="LinePen"/>.
        /// </summary>
        internal void DrawLine(Graphics g, PointF?[] points, Color fallback)
        {
            if (!_linePen.Visible)
                return;

            using (Pen pen = _linePen.CreatePen(DrawColor(fallback)))
            {
                List<PointF> run = new List<PointF>();
                foreach (PointF? point in points)
                {
                    if (point.HasValue)
                    {
                        run.Add(point.Value);
                        continue;
                    }
                    DrawRun(g, pen, run);
                }
                DrawRun(g, pen, run);
            }
        }

        /// <summary>
        /// Asks the chart to draw again.
        /// </summary>
        internal void Invalidate()
        {
            if (_chart != null)
                _chart.Invalidate();
        }

        #endregion

        #region Private methods

        private static double Clamp(double value)
        {
            if (value > 100000)
                return 100000;
            if (value < -100000)
                return -100000;
            return value;
        }

        private static void DrawRun(Graphics g, Pen pen, List<PointF> run)
        {
            if (run.Count > 1)
                g.DrawLines(pen, run.ToArray());
            run.Clear();
        }

        #endregion
    }

    /// <summary>
    /// A series drawn as a line with optional point markers.
    /// </summary>
    public class Custom : Series
    {
        #region Fields

        private readonly ChartBrush _brush = new ChartBrush(Color.Empty);
        private bool _clickableLine = true;
        private bool _colorEachLine = true;
        private readonly SeriesPointer _pointer = new SeriesPointer();

        #endregion

        #region Properties

        /// <summary>
        /// Gets the fill of the series (kept).
        /// </summary>
        public ChartBrush Brush
        {
            get { return _brush; }
        }

        /// <summary>
        /// Gets or sets whether clicks on the line count as clicks on the series (kept).
        /// </summary>
        public bool ClickableLine
        {
            get { return _clickableLine; }
            set { _clickableLine = value; }
        }

        /// <summary>
        /// Gets or sets whether the line parts take the point colours (kept).
        /// </summary>
        public bool ColorEachLine
        {
            get { return _colorEachLine; }
            set { _colorEachLine = value; }
        }

        /// <summary>
        /// Gets the point markers.
        /// </summary>
        public SeriesPointer Pointer
        {
            get { return _pointer; }
        }

        #endregion

        #region Internal methods

        internal override void Draw(Graphics g, Axis horizontal, Axis vertical, Color fallback)
        {
            PointF?[] points = CalcPoints(horizontal, vertical);
            DrawLine(g, points, fallback);

            if (!_pointer.Visible)
                return;

            Color color = Color.IsEmpty ? DrawColor(fallback) : Color;
            foreach (PointF? point in points)
            {
                if (point.HasValue)
                    _pointer.Draw(g, point.Value, color);
            }
        }

        #endregion
    }

    /// <summary>
    /// A line series.
    /// </summary>
    public class Line : Custom
    {
    }

    /// <summary>
    /// A plain line series without markers, for many points.
    /// </summary>
    public class FastLine : Series
    {
        private TreatNullsStyle _treatNulls = TreatNullsStyle.NullGapWithX;

        /// <summary>
        /// Gets or sets how missing values are drawn (kept; the stand-in has no missing values).
        /// </summary>
        public TreatNullsStyle TreatNulls
        {
            get { return _treatNulls; }
            set { _treatNulls = value; }
        }

        internal override void Draw(Graphics g, Axis horizontal, Axis vertical, Color fallback)
        {
            DrawLine(g, CalcPoints(horizontal, vertical), fallback);
        }
    }
}
