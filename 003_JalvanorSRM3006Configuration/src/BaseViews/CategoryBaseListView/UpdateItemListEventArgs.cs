/*
 * Carries the arguments for updating a category list's items: a collection of items of type T, a
 * flag for keeping market items, and an item to select. The collection and the flag can be
 * reassigned after construction, so handlers can swap them. The selection item is fixed by the
 * constructor.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;

namespace Jalvanor.SRM3006.Configuration.BaseViews
{
    public partial class CategoryBaseListView
    {
        internal class UpdateItemListEventArgs<T> : EventArgs
        where T : IItemLongNameBase
        {
            private IItemLongNameBaseCollection<T> _coll;
            private bool                           _keepMarketItems;
            private IItemLongNameBase              _selectionItem;

            /// <summary>
            /// Stores the arguments without checking them, so any of them may be null.
            /// </summary>
            public UpdateItemListEventArgs(IItemLongNameBaseCollection<T> collection, bool keepMarketItems, IItemLongNameBase selectionItem)
            {
                this.KeepMarketItems = keepMarketItems;
                this.ItemCollection  = collection;
                this._selectionItem  = selectionItem;
            }

            public bool KeepMarketItems
            {
                get { return _keepMarketItems; }
                set { _keepMarketItems = value; }
            }

            public IItemLongNameBaseCollection<T> ItemCollection
            {
                get { return _coll; }
                set { _coll = value; }
            }

            /// <summary>
            /// Read-only, with no setter. It can be null when the caller passed none.
            /// </summary>
            public IItemLongNameBase SelectionItem
            {
                get { return _selectionItem; }
            }
        }
    }
}
