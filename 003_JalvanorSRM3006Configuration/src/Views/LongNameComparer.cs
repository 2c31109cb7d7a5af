/*
 * Orders tree nodes by the LongName of the IItemLongNameBase in each Tag, ignoring the column
 * passed to the constructor and leaving the string comparison and AtoZ direction to
 * TextNodeComparer.
 */
using System.Collections;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using DevComponents.AdvTree;

namespace Jalvanor.SRM3006.Configuration.Views
{
    public class LongNameComparer : TextNodeComparer, IComparer
    {
        public LongNameComparer(string column) : base(column) { }

        public new int Compare(object x, object y)
        {
            IItemLongNameBase item1 = (IItemLongNameBase)((Node)x).Tag;
            IItemLongNameBase item2 = (IItemLongNameBase)((Node)y).Tag;
            return base.Compare(item1.LongName, item2.LongName);
        }
    }
}
