// Stand-in for TeeChart, written from the callers.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using Steema.TeeChart.Drawing;

namespace Steema.TeeChart
{
    /// <summary>
    /// How the labels of an axis are made.
    /// </summary>
    public enum AxisLabelStyle
    {
        /// <summary>Chosen by the chart (values).</summary>
        Auto,

        /// <summary>No labels.</summary>
        None,

        /// <summary>The axis values.</summary>
        Value
    }

    /// <summary>
    /// The axes of a chart. Series are drawn against <see cref="Left"/> and <see cref="Bottom"/>;
    /// the other axes keep their settings.
    /// </summary>
    public class Axes
    {
        #region Fields

        private readonly Axis _bottom;
        private readonly Axis _depth;
        private readonly Axis _depthTop;
        private readonly Axis _left;
        private readonly Axis _right;
        private readonly Axis _top;

        #endregion

        #region Constructors

        internal Axes(TChart chart)
        {
            _left = new Axis(chart, false);
            _bottom = new Axis(chart, true);
            _right = new Axis(chart, false);
            _top = new Axis(chart, true);
            _depth = new Axis(chart, false);
            _depthTop = new Axis(chart, false);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the horizontal axis below the plot area (series X values).
        /// </summary>
        public Axis Bottom
        {
            get { return _bottom; }
        }

        /// <summary>
        /// Gets the depth axis (3D only, kept).
        /// </summary>
        public Axis Depth
        {
            get { return _depth; }
        }

        /// <summary>
        /// Gets the upper depth axis (3D only, kept).
        /// </summary>
        public Axis DepthTop
        {
            get { return _depthTop; }
        }

        /// <summary>
        /// Gets the vertical axis left of the plot area (series Y values).
        /// </summary>
        public Axis Left
        {
            get { return _left; }
        }

        /// <summary>
        /// Gets the right axis (kept, not drawn).
        /// </summary>
        public Axis Right
        {
            get { return _right; }
        }

        /// <summary>
        /// Gets the top axis (kept, not drawn).
        /// </summary>
        public Axis Top
        {
            get { return _top; }
        }

        #endregion
    }

    /// <summary>
    /// One axis: its range (automatic from the series or set), linear or logarithmic scale,
    /// labels, ticks, grid and title, and the mapping of values to pixels.
    /// </summary>
    public class Axis
    {
        #region Fields

        private readonly TChart _chart;
        private readonly bool _horizontal;

        private bool _automaticMaximum = true;
        private bool _automaticMinimum = true;
        private double _maximum;
        private double _minimum;
        private bool _logarithmic;
        private int _maximumOffset;
        private int _minimumOffset;
        private int _minorTickCount = 3;
        private bool _visible = true;
        private bool _autoHasValue;

        private readonly ChartPen _axisPen = new ChartPen(Color.Black);
        private readonly ChartPen _grid = new ChartPen(Color.Gray);
        private readonly ChartPen _minorGrid = new ChartPen(Color.Silver);
        private readonly ChartPen _ticks = new ChartPen(Color.DarkGray);
        private readonly ChartPen _minorTicks = new ChartPen(Color.DarkGray);
        private readonly ChartPen _ticksInner = new ChartPen(Color.DarkGray);
        private readonly AxisLabels _labels = new AxisLabels();
        private readonly AxisTitle _title = new AxisTitle();

        // Pixel positions of the axis ends, set by the chart's layout.
        private int _startPos;
        private int _endPos = 100;
        private int _position;

        #endregion

        #region Constructors

        internal Axis(TChart chart, bool horizontal)
        {
            _chart = chart;
            _horizontal = horizontal;
            _grid.Style = System.Drawing.Drawing2D.DashStyle.Dot;
            _minorGrid.Visible = false;
            _ticks.Length = 4;
            _minorTicks.Length = 2;
            _minorTicks.Visible = false;
            _ticksInner.Visible = false;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets whether both ends of the range follow the series values.
        /// </summary>
        public bool Automatic
        {
            get { return _automaticMinimum && _automaticMaximum; }
            set
            {
                _automaticMinimum = value;
                _automaticMaximum = value;
                AdjustChart();
            }
        }

        /// <summary>
        /// Gets or sets whether the maximum follows the series values.
        /// </summary>
        public bool AutomaticMaximum
        {
            get { return _automaticMaximum; }
            set
            {
                _automaticMaximum = value;
                AdjustChart();
            }
        }

        /// <summary>
        /// Gets or sets whether the minimum follows the series values.
        /// </summary>
        public bool AutomaticMinimum
        {
            get { return _automaticMinimum; }
            set
            {
                _automaticMinimum = value;
                AdjustChart();
            }
        }

        /// <summary>
        /// Gets the pen of the axis line.
        /// </summary>
        public ChartPen AxisPen
        {
            get { return _axisPen; }
        }

        /// <summary>
        /// Gets the pen of the grid lines at the labels.
        /// </summary>
        public ChartPen Grid
        {
            get { return _grid; }
        }

        /// <summary>
        /// Gets whether the axis is horizontal.
        /// </summary>
        public bool Horizontal
        {
            get { return _horizontal; }
        }

        /// <summary>
        /// Gets the length of the axis in pixels.
        /// </summary>
        public int IAxisSize
        {
            get
            {
                _chart.EnsureLayout();
                return Math.Abs(_endPos - _startPos);
            }
        }

        /// <summary>
        /// Gets the labels of the axis.
        /// </summary>
        public AxisLabels Labels
        {
            get { return _labels; }
        }

        /// <summary>
        /// Gets or sets whether the scale is logarithmic (base 10).
        /// </summary>
        public bool Logarithmic
        {
            get { return _logarithmic; }
            set
            {
                _logarithmic = value;
                AdjustChart();
            }
        }

        /// <summary>
        /// Gets or sets the largest value of the range.
        /// </summary>
        public double Maximum
        {
            get { return _maximum; }
            set
            {
                _maximum = value;
                _chart.Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets a space in pixels between the maximum and the end of the axis.
        /// </summary>
        public int MaximumOffset
        {
            get { return _maximumOffset; }
            set { _maximumOffset = value; }
        }

        /// <summary>
        /// Gets or sets the smallest value of the range.
        /// </summary>
        public double Minimum
        {
            get { return _minimum; }
            set
            {
                _minimum = value;
                _chart.Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets a space in pixels between the start of the axis and the minimum.
        /// </summary>
        public int MinimumOffset
        {
            get { return _minimumOffset; }
            set { _minimumOffset = value; }
        }

        /// <summary>
        /// Gets the pen of the minor grid lines (drawn only when visible).
        /// </summary>
        public ChartPen MinorGrid
        {
            get { return _minorGrid; }
        }

        /// <summary>
        /// Gets or sets the number of minor ticks between two labels.
        /// </summary>
        public int MinorTickCount
        {
            get { return _minorTickCount; }
            set { _minorTickCount = value; }
        }

        /// <summary>
        /// Gets the pen of the minor ticks (drawn only when visible).
        /// </summary>
        public ChartPen MinorTicks
        {
            get { return _minorTicks; }
        }

        /// <summary>
        /// Gets the pen of the ticks outside the axis at the labels.
        /// </summary>
        public ChartPen Ticks
        {
            get { return _ticks; }
        }

        /// <summary>
        /// Gets the pen of the ticks inside the plot area (drawn only when visible).
        /// </summary>
        public ChartPen TicksInner
        {
            get { return _ticksInner; }
        }

        /// <summary>
        /// Gets the title of the axis.
        /// </summary>
        public AxisTitle Title
        {
            get { return _title; }
        }

        /// <summary>
        /// Gets or sets whether the axis is drawn.
        /// </summary>
        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Gives the pixel coordinate of a value (x for horizontal axes, y for vertical ones).
        /// </summary>
        public int CalcPosValue(double value)
        {
            _chart.EnsureLayout();
            double pos = CalcPos(value);
            if (pos > 1e6)
                pos = 1e6;
            else if (pos < -1e6 || double.IsNaN(pos))
                pos = -1e6;
            return (int)Math.Round(pos);
        }

        /// <summary>
        /// Sets the range and stops following the series values.
        /// </summary>
        public void SetMinMax(double min, double max)
        {
            _automaticMinimum = false;
            _automaticMaximum = false;
            _minimum = min;
            _maximum = max;
            _chart.Invalidate();
        }

        #endregion

        #region Internal members

        /// <summary>
        /// Gets the pixel coordinate where the axis line is drawn (y for horizontal axes, x for vertical ones).
        /// </summary>
        internal int Position
        {
            get { return _position; }
        }

        /// <summary>
        /// Sets the pixel coordinates of the axis ends and of the axis line.
        /// </summary>
        internal void SetPositions(int startPos, int endPos, int position)
        {
            _startPos = startPos;
            _endPos = endPos;
            _position = position;
        }

        /// <summary>
        /// Forgets the series values seen so far, before the automatic range is made again.
        /// </summary>
        internal void AutoReset()
        {
            _autoHasValue = false;
        }

        /// <summary>
        /// Widens the automatic ends of the range by a series value.
        /// </summary>
        internal void AutoInclude(double value)
        {
            if (double.IsNaN(value) || double.IsInfinity(value) || (_logarithmic && value <= 0))
                return;

            if (_automaticMinimum && (!_autoHasValue || value < _minimum))
                _minimum = value;
            if (_automaticMaximum && (!_autoHasValue || value > _maximum))
                _maximum = value;
            _autoHasValue = true;
        }

        /// <summary>
        /// Sets the automatic ends to zero when no series value was seen.
        /// </summary>
        internal void AutoFinish()
        {
            if (_autoHasValue)
                return;
            if (_automaticMinimum)
                _minimum = 0;
            if (_automaticMaximum)
                _maximum = 0;
        }

        /// <summary>
        /// Gets the range used for drawing: a collapsed or (for log scales) non-positive range is widened.
        /// </summary>
        internal void GetDrawRange(out double min, out double max)
        {
            min = Math.Min(_minimum, _maximum);
            max = Math.Max(_minimum, _maximum);

            if (_logarithmic)
            {
                if (max <= 0)
                    max = 1;
                if (min <= 0)
                    min = max / 1000.0;
                if (min == max)
                {
                    min /= 10.0;
                    max *= 10.0;
                }
            }
            else if (min == max)
            {
                double delta = min == 0 ? 1 : Math.Abs(min) / 10.0;
                min -= delta;
                max += delta;
            }
        }

        /// <summary>
        /// Gives the exact pixel coordinate of a value, NaN for values a log scale can't show.
        /// </summary>
        internal double CalcPos(double value)
        {
            double min, max;
            GetDrawRange(out min, out max);
            if (_minimum > _maximum)
            {
                double swap = min;
                min = max;
                max = swap;
            }

            double fraction;
            if (_logarithmic)
            {
                if (value <= 0)
                    return double.NaN;
                fraction = (Math.Log10(value) - Math.Log10(min)) / (Math.Log10(max) - Math.Log10(min));
            }
            else
            {
                fraction = (value - min) / (max - min);
            }

            double start, end;
            GetPixelEnds(out start, out end);
            return start + (end - start) * fraction;
        }

        /// <summary>
        /// Gives the value at a pixel coordinate (the inverse of <see cref="CalcPos"/>).
        /// </summary>
        internal double CalcValue(int pos)
        {
            double min, max;
            GetDrawRange(out min, out max);
            if (_minimum > _maximum)
            {
                double swap = min;
                min = max;
                max = swap;
            }

            double start, end;
            GetPixelEnds(out start, out end);
            double fraction = end == start ? 0 : (pos - start) / (end - start);

            if (_logarithmic)
                return Math.Pow(10, Math.Log10(min) + fraction * (Math.Log10(max) - Math.Log10(min)));
            return min + fraction * (max - min);
        }

        /// <summary>
        /// Gives the label values and texts: the custom items if there are any, otherwise values chosen for the scale.
        /// </summary>
        internal List<KeyValuePair<double, string>> GetLabelList()
        {
            List<KeyValuePair<double, string>> result = new List<KeyValuePair<double, string>>();
            if (_labels.Style == AxisLabelStyle.None)
                return result;

            if (_labels.Items.Count > 0)
            {
                foreach (AxisLabelItem item in _labels.Items.List)
                    result.Add(new KeyValuePair<double, string>(item.Value, item.Text ?? FormatValue(item.Value)));
                return result;
            }

            foreach (double value in GetAutoValues())
                result.Add(new KeyValuePair<double, string>(value, FormatValue(value)));
            return result;
        }

        /// <summary>
        /// Formats a value with <see cref="AxisLabels.ValueFormat"/>.
        /// </summary>
        internal string FormatValue(double value)
        {
            try
            {
                return value.ToString(_labels.ValueFormat, CultureInfo.CurrentCulture);
            }
            catch (FormatException)
            {
                return value.ToString(CultureInfo.CurrentCulture);
            }
        }

        #endregion

        #region Private methods

        private void AdjustChart()
        {
            _chart.AdjustAxes();
            _chart.Invalidate();
        }

        private void GetPixelEnds(out double start, out double end)
        {
            if (_horizontal)
            {
                start = _startPos + _minimumOffset;
                end = _endPos - _maximumOffset;
            }
            else
            {
                // Vertical axes grow upwards: the start is the bottom pixel.
                start = _startPos - _minimumOffset;
                end = _endPos + _maximumOffset;
            }
        }

        private List<double> GetAutoValues()
        {
            List<double> values = new List<double>();
            double min, max;
            GetDrawRange(out min, out max);
            int length = Math.Max(1, Math.Abs(_endPos - _startPos));

            if (_logarithmic)
            {
                int lowDecade = (int)Math.Floor(Math.Log10(min));
                int highDecade = (int)Math.Ceiling(Math.Log10(max));
                int decades = Math.Max(1, highDecade - lowDecade);
                double[] multipliers = decades <= 2 ? new double[] { 1, 2, 5 } : new double[] { 1 };
                int step = Math.Max(1, decades / Math.Max(1, length / 40));
                for (int decade = lowDecade; decade <= highDecade; decade += step)
                {
                    foreach (double multiplier in multipliers)
                    {
                        double value = multiplier * Math.Pow(10, decade);
                        if (value >= min * (1 - 1e-9) && value <= max * (1 + 1e-9))
                            values.Add(value);
                    }
                }
                if (values.Count == 0)
                {
                    values.Add(min);
                    values.Add(max);
                }
                return values;
            }

            int count = Math.Max(2, length / (_horizontal ? 70 : 30));
            double rough = (max - min) / count;
            double magnitude = Math.Pow(10, Math.Floor(Math.Log10(rough)));
            double normal = rough / magnitude;
            double stepValue = (normal < 1.5 ? 1 : normal < 3 ? 2 : normal < 7 ? 5 : 10) * magnitude;
            for (double value = Math.Ceiling(min / stepValue) * stepValue; value <= max + stepValue * 1e-9; value += stepValue)
                values.Add(Math.Abs(value) < stepValue * 1e-9 ? 0 : value);
            return values;
        }

        #endregion
    }

    /// <summary>
    /// The labels of an axis.
    /// </summary>
    public class AxisLabels
    {
        #region Fields

        private bool _alternate;
        private readonly AxisLabelsItems _items = new AxisLabelsItems();
        private int _separation = 10;
        private AxisLabelStyle _style = AxisLabelStyle.Auto;
        private string _valueFormat = "#,##0.###";
        private int _width;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets whether the labels of a horizontal axis alternate between two rows.
        /// </summary>
        public bool Alternate
        {
            get { return _alternate; }
            set { _alternate = value; }
        }

        /// <summary>
        /// Gets the custom labels; when there are any, they replace the automatic ones.
        /// </summary>
        public AxisLabelsItems Items
        {
            get { return _items; }
        }

        /// <summary>
        /// Gets or sets the least space between labels in percent of a label (kept).
        /// </summary>
        public int Separation
        {
            get { return _separation; }
            set { _separation = value; }
        }

        /// <summary>
        /// Gets or sets how the labels are made.
        /// </summary>
        public AxisLabelStyle Style
        {
            get { return _style; }
            set { _style = value; }
        }

        /// <summary>
        /// Gets or sets the .NET number format of the values.
        /// </summary>
        public string ValueFormat
        {
            get { return _valueFormat; }
            set { _valueFormat = value; }
        }

        /// <summary>
        /// Gets the width in pixels of the widest label at the last layout of the chart.
        /// </summary>
        public int Width
        {
            get { return _width; }
        }

        #endregion

        #region Internal members

        /// <summary>
        /// Gets the font of the labels.
        /// </summary>
        internal Font Font { get; } = new Font(FontFamily.GenericSansSerif, 8f);

        /// <summary>
        /// Stores the measured width of the widest label.
        /// </summary>
        internal void SetWidth(int width)
        {
            _width = width;
        }

        #endregion
    }

    /// <summary>
    /// The custom labels of an axis: values with an optional text.
    /// </summary>
    public class AxisLabelsItems
    {
        private readonly List<AxisLabelItem> _list = new List<AxisLabelItem>();

        /// <summary>
        /// Gets the number of labels.
        /// </summary>
        public int Count
        {
            get { return _list.Count; }
        }

        /// <summary>
        /// Adds a label showing the formatted value.
        /// </summary>
        public void Add(double value)
        {
            Add(value, null);
        }

        /// <summary>
        /// Adds a label showing the text at the value.
        /// </summary>
        public void Add(double value, string text)
        {
            _list.Add(new AxisLabelItem(value, text));
        }

        /// <summary>
        /// Removes all labels.
        /// </summary>
        public void Clear()
        {
            _list.Clear();
        }

        internal List<AxisLabelItem> List
        {
            get { return _list; }
        }
    }

    /// <summary>
    /// One custom axis label.
    /// </summary>
    internal class AxisLabelItem
    {
        internal AxisLabelItem(double value, string text)
        {
            Value = value;
            Text = text;
        }

        internal double Value { get; private set; }

        internal string Text { get; private set; }
    }

    /// <summary>
    /// The title of an axis.
    /// </summary>
    public class AxisTitle : TextShape
    {
        /// <summary>
        /// Gets or sets the title text.
        /// </summary>
        public string Caption
        {
            get { return Text; }
            set { Text = value; }
        }
    }
}
