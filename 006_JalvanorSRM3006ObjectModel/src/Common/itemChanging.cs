/*
 * Event argument types that carry an item through item events. ItemEventArgs holds the item in a
 * field that can be replaced after construction. ItemChangingEventArgs adds a free-text cause for
 * the change.
 */
using System;

using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Common
{
    [Serializable()]
    public class ItemEventArgs:EventArgs
    {
        private IItemBase  _item ;

        public ItemEventArgs(IItemBase item)
        {
            this._item = item;
        }
        

        public Jalvanor.SRM3006.ObjectModel.Common.Interfaces.IItemBase Item {get { return _item;}set {_item=value;}}
    }

     [Serializable()]
public class ItemChangingEventArgs : ItemEventArgs
     {
         private string _cause;

         public string Cause
         {
             get { return _cause; }
             set { _cause = value; }
         }

         #region Ctors

         /// <summary>
         /// Delegates to the two-argument constructor, so a missing cause is stored as an empty
         /// string rather than null.
         /// </summary>
         public ItemChangingEventArgs(IItemBase item)
             : this(item, string.Empty)
         {
         }

         public ItemChangingEventArgs(IItemBase item, string cause)
             : base(item)
         {
             _cause = cause;
         }
         #endregion
     }
}
