/*
 * A Windows Forms timer ticks every 80 ms while the circle is active, moves the progress position
 * one step round 12 spokes and asks for a repaint. OnPaint draws each spoke as a rounded line from
 * half the radius to the rim, with an alpha that falls off with the spoke's distance behind the
 * progress position. Active has no field of its own and simply reads and writes the timer's
 * Enabled flag. While inactive, every spoke is drawn at the same faint alpha. The timer belongs to
 * the control and is disposed with it.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Jalvanor.SRM3006.Windows.Forms.Controls
{
    /// <summary>
    /// Small busy indicator: a ring of spokes whose bright spoke turns while the circle is active.
    /// </summary>
    public class LoadingCircle : Control
    {
        #region Declarations and Constructor

        private const int NumberOfSpokes = 12;
        private const int DefaultDiameter = 24;

        private readonly Timer _timer;
        private int _progressValue;
        private Color _color = Color.DarkGray;

        /// <summary>
        /// Initializes a new instance of the <see cref="LoadingCircle"/> class.
        /// </summary>
        public LoadingCircle()
        {
            // Double buffering with user paint keeps the repaint every 80 ms from flickering;
            // SupportsTransparentBackColor has to be set before the next line, because a
            // transparent BackColor is rejected without it.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
            BackColor = Color.Transparent;
            Size = new Size(DefaultDiameter, DefaultDiameter);

            _timer = new Timer();
            // With 12 steps of 80 ms, the bright spoke goes round once in 960 ms.
            _timer.Interval = 80;
            _timer.Tick += _timer_Tick;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Turns the circle on or off.
        /// </summary>
        public bool Active
        {
            get { return _timer.Enabled; }
            set
            {
                _timer.Enabled = value;
                // Repaints at once, so switching off shows the faint circle at once, without
                // waiting for a tick.
                Invalidate();
            }
        }

        /// <summary>
        /// Colour of the bright spoke; the others fade towards the background.
        /// </summary>
        public Color Color
        {
            get { return _color; }
            set
            {
                _color = value;
                Invalidate();
            }
        }

        #endregion

        #region Overrides

        /// <summary>
        /// The circle keeps its own size.
        /// </summary>
        public override Size GetPreferredSize(Size proposedSize)
        {
            // proposedSize is ignored, so layout that asks for a preferred size always gets 24 by
            // 24; setting Size directly can still change the size.
            return new Size(DefaultDiameter, DefaultDiameter);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // Taking the smaller side keeps the circle inside a non-square control; a collapsed
            // control draws nothing.
            int diameter = Math.Min(ClientSize.Width, ClientSize.Height);
            if (diameter <= 0)
            {
                return;
            }

            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            var center = new PointF(ClientSize.Width / 2f, ClientSize.Height / 2f);
            // The 2 px margin leaves room for the round caps. For a 24 px control: outer 10, inner
            // 5, thickness 2.
            float outerRadius = diameter / 2f - 2f;
            float innerRadius = outerRadius / 2f;
            float thickness = Math.Max(1f, diameter / 12f);

            for (int i = 0; i < NumberOfSpokes; i++)
            {
                // The spoke at the progress position is the brightest, the ones behind it fade.
                int age = (_progressValue - i + NumberOfSpokes) % NumberOfSpokes;
                // 200 / 12 is 16 in integer division. With progress 3: spoke 3 has age 0 and alpha
                // 255, spoke 2 has 239, and spoke 4 has age 11 and alpha 79.
                int alpha = Active ? 255 - age * (200 / NumberOfSpokes) : 80;
                // Spoke 0 points right, and each next spoke is 30° further on; with y growing
                // downward on screen, the order runs clockwise.
                double angle = 2 * Math.PI * i / NumberOfSpokes;
                var start = new PointF(center.X + innerRadius * (float)Math.Cos(angle), center.Y + innerRadius * (float)Math.Sin(angle));
                var end = new PointF(center.X + outerRadius * (float)Math.Cos(angle), center.Y + outerRadius * (float)Math.Sin(angle));
                // A new pen is made for each spoke because the alpha differs, and it is disposed
                // right after its line.
                using (var pen = new Pen(Color.FromArgb(alpha, _color), thickness))
                {
                    pen.StartCap = LineCap.Round;
                    pen.EndCap = LineCap.Round;
                    e.Graphics.DrawLine(pen, start, end);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _timer.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Event Handler

        private void _timer_Tick(object sender, EventArgs e)
        {
            // Wraps from 11 back to 0, so the age formula in OnPaint always stays between 0 and
            // 11.
            _progressValue = (_progressValue + 1) % NumberOfSpokes;
            Invalidate();
        }

        #endregion
    }
}
