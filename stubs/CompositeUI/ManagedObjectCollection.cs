// Stand-in for the Composite UI Application Block (CAB), written from the callers.
// The keyed collections of a WorkItem (Items, SmartParts, WorkItems, Workspaces, EventTopics, Commands).
using System;
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.Practices.CompositeUI.Collections
{
    /// <summary>
    /// A collection of objects of a WorkItem, keyed by ID. Adding goes through the WorkItem, so
    /// added objects are built up and wired (injections, subscriptions, command handlers).
    /// </summary>
    /// <typeparam name="TItem">The type of the objects.</typeparam>
    public class ManagedObjectCollection<TItem> : IEnumerable<KeyValuePair<string, TItem>>
        where TItem : class
    {
        private readonly WorkItem _workItem;
        private readonly List<KeyValuePair<string, object>> _store;
        private readonly Predicate<object> _filter;
        private readonly Func<ManagedObjectCollection<TItem>> _parent;
        private readonly Func<string, TItem> _createOnDemand;

        internal ManagedObjectCollection(WorkItem workItem, List<KeyValuePair<string, object>> store, Predicate<object> filter,
            Func<ManagedObjectCollection<TItem>> parent, Func<string, TItem> createOnDemand)
        {
            _workItem = workItem;
            _store = store;
            _filter = filter;
            _parent = parent;
            _createOnDemand = createOnDemand;
        }

        /// <summary>
        /// The object with the ID: looked up here, then (for Workspaces, Commands, EventTopics) in
        /// the parent WorkItems; Commands and EventTopics are created when missing. Null if none.
        /// </summary>
        public TItem this[string id]
        {
            get { return Get(id); }
        }

        /// <summary>
        /// The number of objects.
        /// </summary>
        public int Count
        {
            get
            {
                int count = 0;
                foreach (KeyValuePair<string, TItem> pair in this)
                {
                    count++;
                }
                return count;
            }
        }

        /// <summary>
        /// Adds an existing object under a new ID and returns it.
        /// </summary>
        public TItem Add(TItem item)
        {
            return Add(item, null);
        }

        /// <summary>
        /// Adds an existing object under the ID and returns it.
        /// </summary>
        public TItem Add(TItem item, string id)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }
            return (TItem)_workItem.AddToCollection(_store, item, id);
        }

        /// <summary>
        /// Builds a new object of the type, adds it and returns it.
        /// </summary>
        public TTypeToBuild AddNew<TTypeToBuild>()
            where TTypeToBuild : TItem
        {
            return (TTypeToBuild)AddNew(typeof(TTypeToBuild), null);
        }

        /// <summary>
        /// Builds a new object of the type, adds it under the ID and returns it.
        /// </summary>
        public TTypeToBuild AddNew<TTypeToBuild>(string id)
            where TTypeToBuild : TItem
        {
            return (TTypeToBuild)AddNew(typeof(TTypeToBuild), id);
        }

        /// <summary>
        /// Builds a new object of the type, adds it and returns it.
        /// </summary>
        public TItem AddNew(Type typeToBuild)
        {
            return AddNew(typeToBuild, null);
        }

        /// <summary>
        /// Builds a new object of the type, adds it under the ID and returns it.
        /// </summary>
        public TItem AddNew(Type typeToBuild, string id)
        {
            return (TItem)_workItem.BuildIntoCollection(_store, typeToBuild, id);
        }

        /// <summary>
        /// The object with the ID (see the indexer).
        /// </summary>
        public TItem Get(string id)
        {
            TItem found = Find(id);
            if (found == null && _createOnDemand != null)
            {
                lock (_store)
                {
                    found = FindLocal(id);
                    if (found == null)
                    {
                        found = _createOnDemand(id);
                        _store.Add(new KeyValuePair<string, object>(id, found));
                    }
                }
            }
            return found;
        }

        private TItem Find(string id)
        {
            TItem found = FindLocal(id);
            if (found == null && _parent != null)
            {
                ManagedObjectCollection<TItem> parent = _parent();
                if (parent != null)
                {
                    found = parent.Find(id);
                }
            }
            return found;
        }

        private TItem FindLocal(string id)
        {
            lock (_store)
            {
                foreach (KeyValuePair<string, object> pair in _store)
                {
                    if (pair.Key == id && Accepts(pair.Value))
                    {
                        return (TItem)pair.Value;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// The object with the ID, typed.
        /// </summary>
        public TTypeToGet Get<TTypeToGet>(string id)
            where TTypeToGet : TItem
        {
            return (TTypeToGet)Get(id);
        }

        /// <summary>
        /// All objects of the collection that are of the given type.
        /// </summary>
        public ICollection<TSearchType> FindByType<TSearchType>()
        {
            List<TSearchType> found = new List<TSearchType>();
            foreach (KeyValuePair<string, TItem> pair in this)
            {
                if (pair.Value is TSearchType)
                {
                    found.Add((TSearchType)(object)pair.Value);
                }
            }
            return found;
        }

        /// <summary>
        /// Whether an object with the ID is in this collection (parents not searched).
        /// </summary>
        public bool Contains(string id)
        {
            foreach (KeyValuePair<string, TItem> pair in this)
            {
                if (pair.Key == id)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Whether the object is in this collection.
        /// </summary>
        public bool ContainsObject(TItem item)
        {
            foreach (KeyValuePair<string, TItem> pair in this)
            {
                if (ReferenceEquals(pair.Value, item))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Removes the object from the WorkItem and undoes its wiring (subscriptions, command
        /// handlers, nested smart parts and workspaces).
        /// </summary>
        public void Remove(TItem item)
        {
            _workItem.RemoveFromCollection(_store, item);
        }

        /// <summary>
        /// Enumerates ID/object pairs.
        /// </summary>
        public IEnumerator<KeyValuePair<string, TItem>> GetEnumerator()
        {
            List<KeyValuePair<string, TItem>> snapshot = new List<KeyValuePair<string, TItem>>();
            lock (_store)
            {
                foreach (KeyValuePair<string, object> pair in _store)
                {
                    if (Accepts(pair.Value))
                    {
                        snapshot.Add(new KeyValuePair<string, TItem>(pair.Key, (TItem)pair.Value));
                    }
                }
            }
            return snapshot.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        private bool Accepts(object value)
        {
            return value is TItem && (_filter == null || _filter(value));
        }
    }
}
