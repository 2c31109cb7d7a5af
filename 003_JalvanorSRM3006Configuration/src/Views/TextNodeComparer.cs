/*
 * Compares two strings, or the Text of two AdvTree nodes, with string.CompareTo, and is the base
 * that the column-specific node comparers call for their string comparisons.
 */
using System;
using System.Collections;

using DevComponents.AdvTree;

namespace Jalvanor.SRM3006.Configuration.Views
{
    public class TextNodeComparer : IComparer
    {
        protected string _column;

        public TextNodeComparer(string column)
            : base()
        {
            _column = column;
        }

        /// <summary>
        /// Setting this to false reverses the order by swapping the operands: "a" against "b" gives
        /// a negative result when true and a positive one when false.
        /// </summary>
        public bool AtoZ = true;      

        public int Compare(object x, object y)
        {
            string first = String.Empty;
            string second = String.Empty;

            if (x is string && y is string)
            {
                first = (string)x;
                second = (string)y;
            }
            if (x is Node && y is Node)
            {
                first = ((Node)x).Text;
                second = ((Node)y).Text;
            }

            // Mixed or other argument types leave both strings empty, so the result is 0.
            int res;
            if (AtoZ)
                res = first.CompareTo(second);
            else
                res = second.CompareTo(first);

            return res;
        }
    }
}
