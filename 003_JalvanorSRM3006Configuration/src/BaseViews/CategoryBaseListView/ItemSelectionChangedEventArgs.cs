/*
 * Carries a selection from a category list view to its handlers: the selected long-named items
 * plus the library base they belong to. Both values are stored exactly as passed, so either may be
 * null.
 */
using System;
using System.Collections.Generic;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;

namespace Jalvanor.SRM3006.Configuration.BaseViews
{
    public partial class CategoryBaseListView
    {
        public class ItemSelectionChangedEventArgs : EventArgs
        {
            private List<IItemLongNameBase> _items;
            private ILibraryBase _libraryBase;

            public ItemSelectionChangedEventArgs(List<IItemLongNameBase> items, ILibraryBase libraryBase)
            {
                _items = items;
                _libraryBase = libraryBase;
            }

            /// <summary>
            /// Settable, unlike SelectedLibraryBase, so a handler can replace the item list after
            /// the event data is built.
            /// </summary>
            public List<IItemLongNameBase> Items
            {
                get { return _items; }
                set { _items = value; }
            }

            public ILibraryBase SelectedLibraryBase
            {
                get { return _libraryBase; }
            }
        }
    }
}
