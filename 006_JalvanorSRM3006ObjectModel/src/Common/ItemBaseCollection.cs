using System;
using System.Collections;
using System.Collections.Generic;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Common.Helper;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;

namespace Jalvanor.SRM3006.ObjectModel.Common
{
    [Serializable]
    /// <summary>
    /// Wrapper for a List like collection.
    /// Adds maximum capacity feature, add event and change event (also the items event).
    /// Adding and remove is not allowed with wrong types.
    /// </summary>
    public class ItemBaseCollection<T> : IItemBaseCollection<T>, IMaxCapacity, ITryParsePattern
        where T : IItemBase
    {
        private string _lastError;
        private List<T> _list;
        private object _parent;
        /// <summary>
        /// A negative value means no limit; TryAdd rejects an add once Count reaches a non-negative
        /// limit, so zero blocks every add.
        /// </summary>
        private int _maxNumberOfEntries = -1;
        /// <summary>
        /// Gets or sets the max number of entries.
        /// </summary>
        /// <value>The max number of entries.</value>
        protected int MaxNumberOfEntries
        {
            get
            {
                return _maxNumberOfEntries;
            }
            set
            {
                _maxNumberOfEntries = value;
            }
        }

        public string LastError
        {
            get
            {
                // Never returns null, so callers can format or display the message without a null
                // check.
                if (!String.IsNullOrEmpty(_lastError))
                    return _lastError;
                else
                    return "";
            }
            set
            {
                _lastError = value;
            }
        }

        protected List<T> List
        {
            get
            {
                return _list;
            }
            set
            {
                _list = value;
            }
        }

        public ItemBaseCollection()
        {
            _list = new List<T>();
        }

        #region ILibraryBaseCollection Members
        public object Parent
        {
            get
            {
                return _parent;
            }
            set
            {
                _parent = value;
            }
        }

        /// <summary>
        /// Handlers are not serialized, so a deserialized collection starts with no subscribers and
        /// items must be registered again.
        /// </summary>
        [NonSerialized]
        private CollectionAddHandler<T> _itemCollectionAdd;
        /// <summary>
        /// Occurs when [on item collection add].
        /// </summary>
        public event CollectionAddHandler<T> OnItemCollectionAdd
        {
            // Subscribe and unsubscribe are synchronized so concurrent handler changes on the same
            // delegate field do not lose each other.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                _itemCollectionAdd += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                _itemCollectionAdd -= value;
            }
        }

        [NonSerialized]
        private CollectionRemoveHandler<T> _itemCollectionRemove;
        /// <summary>
        /// Occurs when [on item collection remove].
        /// </summary>
        public event CollectionRemoveHandler<T> OnItemCollectionRemove
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                _itemCollectionRemove += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                _itemCollectionRemove -= value;
            }
        }

        [NonSerialized]
        private CollectionClearHandler<T> _itemCollectionClear;
        /// <summary>
        /// Occurs when [on item collection clear].
        /// </summary>
        public event CollectionClearHandler<T> OnItemCollectionClear
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                _itemCollectionClear += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                _itemCollectionClear -= value;
            }
        }

        [NonSerialized]
        private ItemChangedEventHandler _itemChanged;
        /// <summary>
        /// Occurs when [on item changed].
        /// </summary>
        public event ItemChangedEventHandler OnItemChanged
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                _itemChanged += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                _itemChanged -= value;
            }
        }

        /// <summary>
        /// Adds the item and eventhandler for each item.
        /// and sends the notifications
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns>Returns the index of the added item.</returns>
        public virtual int Add(T item)
        {
            // TryAdd records the reason in LastError; Add turns a false result into an
            // ArgumentException carrying that text.
            if (!this.TryAdd(item)) //no exception thrown here by intention
                throw new ArgumentException(this.GetLastError());

            // The item was appended at the end, so its index is the last position.
            int index = List.Count - 1;

            return index;
        }

        /// <summary>
        /// Tries to add the item.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns></returns>
        public virtual bool TryAdd(T item)
        {
            if (item == null)
            {
                LastError = LanguagePicker.Instance.GetValueForID("ID_NullItem");
                return false;
            }

            // Capacity is checked before adding; with a limit of 3 and Count 3 the add fails and
            // the list stays unchanged.
            if (MaxNumberOfEntries >= 0 && Count >= MaxNumberOfEntries)
            {
                LastError = String.Format(LanguagePicker.Instance.GetValueForID("ID_MaximumNumberEntriesReached"), MaxNumberOfEntries);
                return false;
            }

            // The parent is set after the list holds the item, and the change and add events fire
            // before the item's own events are hooked up.
            List.Add(item);
            item.Parent = this;

            NotifyItemChanged(this, item);
            if (this._itemCollectionAdd != null)
                this._itemCollectionAdd(this, new ItemEventArgs(item));

            // Registering last means the item's change notifications are forwarded only once it is
            // fully added.
            RegisterEvents(item);
            return true;
        }

        /// <summary>
        /// Forwards an item's own change as a change of this collection, so listeners need only
        /// subscribe once here.
        /// </summary>
        protected virtual void item_OnItemChanged(object obj, ItemEventArgs args)
        {
            NotifyItemChanged(this, args.Item);
        }

        public T this[int index]
        {
            get { return List[index]; }
        }


        /// <summary>
        /// Adds and returns the given instance of type T
        /// </summary>
        /// <returns>the added instance of type T</returns>
        protected virtual T AddNew(T t)
        {
            this.Add(t);
            return t;
        }

        /// <summary>
        /// Registers the events from the item.
        /// </summary>
        /// <param name="item">The item.</param>
        protected virtual void RegisterEvents(T item)
        {
            item.OnItemChanged += new ItemChangedEventHandler(item_OnItemChanged);
        }

        /// <summary>
        /// Unregisters the events from the item.
        /// </summary>
        /// <param name="item">The item.</param>
        protected virtual void UnregisterEvents(T item)
        {
            // Removal works because delegates built from the same instance method and target
            // compare equal.
            item.OnItemChanged -= new ItemChangedEventHandler(item_OnItemChanged);
        }

        /// <summary>
        /// Notifies the item changed.
        /// </summary>
        /// <param name="collection">The collection.</param>
        /// <param name="item">The item.</param>
        protected void NotifyItemChanged(IItemBaseCollection<T> collection, IItemBase item)
        {
            if (this._itemChanged != null)
                this._itemChanged(collection, new ItemEventArgs(item));
        }

        /// <summary>
        /// Notifies the item removed.
        /// </summary>
        /// <param name="collection">The collection.</param>
        /// <param name="item">The item.</param>
        protected void NotifyItemRemoved(ItemBaseCollection<T> collection, IItemBase item)
        {
            if (this._itemCollectionRemove != null)
                this._itemCollectionRemove(this, new ItemEventArgs(item));
        }

        /// <summary>
        /// Notifies the item collection cleared.
        /// </summary>
        /// <param name="collection">The collection.</param>
        protected void NotifyItemCollectionCleared(ItemBaseCollection<T> collection)
        {
            if (_itemCollectionClear != null)
                _itemCollectionClear(this, EventArgs.Empty);
        }

        #endregion

        #region IEnumerable<T> Members

        public IEnumerator<T> GetEnumerator()
        {
            return List.GetEnumerator();
        }

        #endregion

        #region ICollection<T> Members

        public int Count
        {
            get { return List.Count; }
        }

        /// <summary>
        /// Full removal path: unhooks item events, clears the parent, then raises remove and change
        /// events.
        /// </summary>
        internal void RemoveTzm(T item)
        {
            List.Remove(item);
            UnregisterEvents(item);
            item.Parent = null;

            NotifyItemRemoved(this, item);
            NotifyItemChanged(this, item);
        }

        /// <summary>
        /// Only drops the item from the list; events stay registered, Parent is kept and no
        /// notification is raised.
        /// </summary>
        public void Remove(T item)
        {
            List.Remove(item);
        }

        #endregion

        #region IItemBaseCollection

        public string GetLastError()
        {
            return LastError;
        }

        #endregion

        #region IList<T> Members
        public int IndexOf(T item)
        {
            return List.IndexOf(item);
        }
        #endregion

        public List<T> GetCopiedItemCollection()
        {
            List<T> copy = new List<T>();

            // Copying stops at the first item that is not ICloneable, so the result can hold fewer
            // items than the collection.
            foreach(T item in this.List)
            {
                ICloneable tmp = item as ICloneable;

                if (tmp == null)
                {
                    break;
                }
                T obj = (T)tmp.Clone();
                copy.Add(obj);
            }
            return copy;
        }

        public void SetMaxCapacity(int capacity)
        {
            // Capacity handling is delegated to the helper, which receives the underlying list.
            MaxCapacityHelper.SetMaxCapacity<T>(List, capacity);
        }
    }
}
