// Stand-in for TeeChart, written from the callers.
using System.Drawing;

namespace Steema.TeeChart.Drawing
{
    /// <summary>
    /// The font of a text of the chart (header, axis titles).
    /// </summary>
    public class ChartFont
    {
        #region Fields

        private bool _bold;
        private readonly ChartBrush _brush = new ChartBrush(Color.Black);
        private string _name = "Microsoft Sans Serif";
        private float _sizeFloat = 8f;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets whether the text is bold.
        /// </summary>
        public bool Bold
        {
            get { return _bold; }
            set { _bold = value; }
        }

        /// <summary>
        /// Gets the brush; its colour is the text colour.
        /// </summary>
        public ChartBrush Brush
        {
            get { return _brush; }
        }

        /// <summary>
        /// Gets or sets the name of the font family.
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Gets or sets the size in points, rounded to whole points.
        /// </summary>
        public int Size
        {
            get { return (int)System.Math.Round(_sizeFloat); }
            set { _sizeFloat = value; }
        }

        /// <summary>
        /// Gets or sets the size in points.
        /// </summary>
        public float SizeFloat
        {
            get { return _sizeFloat; }
            set { _sizeFloat = value; }
        }

        #endregion

        #region Internal methods

        /// <summary>
        /// Makes a GDI+ font from the settings.
        /// </summary>
        internal Font CreateFont()
        {
            float size = _sizeFloat > 0 ? _sizeFloat : 1f;
            return new Font(string.IsNullOrEmpty(_name) ? FontFamily.GenericSansSerif.Name : _name, size,
                _bold ? FontStyle.Bold : FontStyle.Regular);
        }

        #endregion
    }
}
