using System;
using Jalvanor.SRM3006.ObjectModel.ModelAdornments.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAdornments.ViewOptions
{
    /// <summary>
    /// A rectangle of the display: X from Xmin to Xmax, Y from Ymin to Ymax. Two ranges with the
    /// same limits are equal.
    /// </summary>
    [Serializable]
    public class DisplayRange : IDisplayRange
    {
        #region private fields

        private readonly double _xmin;
        private readonly double _xmax;
        private readonly float _ymin;
        private readonly float _ymax;

        #endregion


        #region constructor

        public DisplayRange(double aXmin, double aXmax, float aYmin, float aYmax)
        {
            _xmin = aXmin;
            _xmax = aXmax;
            _ymin = aYmin;
            _ymax = aYmax;
        }

        #endregion


        #region IDisplayRange Members

        public double Xmax
        {
            get { return _xmax; }
        }

        public double Xmin
        {
            get { return _xmin; }
        }

        public float Ymax
        {
            get { return _ymax; }
        }

        public float Ymin
        {
            get { return _ymin; }
        }

        #endregion

        /// <summary>
        /// Equal when all four limits match.
        /// </summary>
        public override bool Equals(object obj)
        {
            IDisplayRange other = obj as IDisplayRange;
            if (other == null)
                return false;
            return other.Xmin == _xmin && other.Xmax == _xmax && other.Ymin == _ymin && other.Ymax == _ymax;
        }

        public override int GetHashCode()
        {
            return _xmin.GetHashCode() ^ _xmax.GetHashCode() ^ _ymin.GetHashCode() ^ _ymax.GetHashCode();
        }
    }
}
