// Stand-in for TeeChart, written from the callers.
using System;

namespace Steema.TeeChart.Styles
{
    /// <summary>
    /// How the values of a list are kept in order when points are added.
    /// </summary>
    public enum ValueListOrder
    {
        /// <summary>In the order they were added.</summary>
        None,

        /// <summary>Ascending; a new point goes after the equal ones.</summary>
        Ascending
    }

    /// <summary>
    /// The X or Y values of a series.
    /// </summary>
    public class ValueList
    {
        #region Fields

        private double[] _value = new double[0];
        private int _count;
        private string _dataMember = string.Empty;
        private ValueListOrder _order;

        #endregion

        #region Constructors

        internal ValueList(ValueListOrder order)
        {
            _order = order;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the number of values.
        /// </summary>
        public int Count
        {
            get { return _count; }
        }

        /// <summary>
        /// Gets or sets the name of the data field the values come from (kept).
        /// </summary>
        public string DataMember
        {
            get { return _dataMember; }
            set { _dataMember = value; }
        }

        /// <summary>
        /// Gets or sets the order kept when points are added.
        /// </summary>
        public ValueListOrder Order
        {
            get { return _order; }
            set { _order = value; }
        }

        /// <summary>
        /// Gets the array holding the values; the first <see cref="Count"/> entries are used and may be changed in place.
        /// </summary>
        public double[] Value
        {
            get { return _value; }
        }

        /// <summary>
        /// Gets or sets the value at the index.
        /// </summary>
        public double this[int index]
        {
            get
            {
                if (index < 0 || index >= _count)
                    throw new ArgumentOutOfRangeException("index");
                return _value[index];
            }
            set
            {
                if (index < 0 || index >= _count)
                    throw new ArgumentOutOfRangeException("index");
                _value[index] = value;
            }
        }

        #endregion

        #region Internal methods

        /// <summary>
        /// Gives the index where a value goes so that an ascending list stays ascending.
        /// </summary>
        internal int FindInsertIndex(double value)
        {
            if (_order != ValueListOrder.Ascending)
                return _count;

            int index = _count;
            while (index > 0 && _value[index - 1] > value)
                index--;
            return index;
        }

        /// <summary>
        /// Inserts a value at the index.
        /// </summary>
        internal void Insert(int index, double value)
        {
            if (_count == _value.Length)
                Array.Resize(ref _value, Math.Max(16, _value.Length * 2));
            Array.Copy(_value, index, _value, index + 1, _count - index);
            _value[index] = value;
            _count++;
        }

        /// <summary>
        /// Removes all values.
        /// </summary>
        internal void Clear()
        {
            _value = new double[0];
            _count = 0;
        }

        #endregion
    }
}
