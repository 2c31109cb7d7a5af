/*
 * Holds evaluation point data for trace tables. tsEVAL_MEAS_POINT is a plain settable holder of an
 * index, a float y value and a double x value. TraceCollectionRowSpectrumPeaks wraps such a point:
 * it reads the point's three values back read-only and adds its own settable float statistics,
 * which are kept apart from the point.
 */
using System.Xml.Serialization;
using Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAccess.Evaluation
{
    public class tsEVAL_MEAS_POINT : ItsEVAL_MEAS_POINT
    {
        #region Member Variables
        /// <summary>
        /// The index is an int, the y value a float and the x value a double, and the properties
        /// expose each with the same type.
        /// </summary>
        private int _ulXIndex;
        private float _rfY;
        private double _rdX;
        #endregion

        public int ulXIndex
        {
            get { return _ulXIndex; }
            set { _ulXIndex = value; }
        }

        public float rfY
        {
            get { return _rfY; }
            set { _rfY = value; }
        }
        public double rdX
        {
            get { return _rdX; }
            set { _rdX = value; }
        }
    }

    /// <summary>
    /// The statistic fields start at 0 until they are set, and none of them is derived from the
    /// wrapped point.
    /// </summary>
    public class TraceCollectionRowSpectrumPeaks : ITraceCollectionRowSpectrumPeaks
    {
        private ItsEVAL_MEAS_POINT _evalMeasPoint;
        private float _act;
        private float _max;
        private float _maxAvg;
        private float _avg;
        private float _minAvg;
        private float _min;
        private float _spA;
        private float _ref;
        private float _std;

        /// <summary>
        /// The point is kept by reference and not copied, so later changes to it appear through
        /// ulXIndex, rfY and rdX.
        /// </summary>
        public TraceCollectionRowSpectrumPeaks(ItsEVAL_MEAS_POINT aRow)
        {
            _evalMeasPoint = aRow;
        }

        public int ulXIndex
        {
            get { return _evalMeasPoint.ulXIndex; }
        }

        public float rfY
        {
            get { return _evalMeasPoint.rfY; }
        }

        public double rdX
        {
            get { return _evalMeasPoint.rdX; }
        }

        /// <summary>
        /// The statistic properties from here on are plain stores, and none of them checks or
        /// converts its value.
        /// </summary>
        public float Act
        {
            get
            {
                return _act;
            }
            set
            {
                _act = value;
            }
        }

        public float Max
        {
            get
            {
                return _max;
            }
            set
            {
                _max = value;
            }
        }

        /// <summary>
        /// MxA is backed by _maxAvg and MnA by _minAvg.
        /// </summary>
        public float MxA
        {
            get
            {
                return _maxAvg;
            }
            set
            {
                _maxAvg = value;
            }
        }

        public float Avg
        {
            get
            {
                return _avg;
            }
            set
            {
                _avg = value;
            }
        }

        public float MnA
        {
            get
            {
                return _minAvg;
            }
            set
            {
                _minAvg = value;
            }
        }

        public float Min
        {
            get
            {
                return _min;
            }
            set
            {
                _min = value;
            }
        }

        public float Ref
        {
            get
            {
                return _ref;
            }
            set
            {
                _ref = value;
            }
        }

        public float Std
        {
            get
            {
                return _std;
            }
            set
            {
                _std = value;
            }
        }

        public float SpA
        {
            get
            {
                return _spA;
            }
            set
            {
                _spA = value;
            }
        }

    }
}
