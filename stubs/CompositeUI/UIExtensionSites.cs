// Stand-in for the Composite UI Application Block (CAB), written from the callers.
// UI extension sites: named places (a toolbar, a menu) where modules add their UI elements.
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.Practices.CompositeUI.UIElements;

namespace Microsoft.Practices.CompositeUI
{
    /// <summary>
    /// A named place that takes UI elements; the adapter it was registered with puts them into
    /// the real host (a toolbar's item list, a control's children, ...).
    /// </summary>
    public class UIExtensionSite : IEnumerable<object>
    {
        private readonly IUIElementAdapter _adapter;
        private readonly List<object> _elements = new List<object>();

        /// <summary>
        /// Creates the site over its adapter.
        /// </summary>
        public UIExtensionSite(IUIElementAdapter adapter)
        {
            if (adapter == null)
            {
                throw new ArgumentNullException("adapter");
            }
            _adapter = adapter;
        }

        /// <summary>
        /// The number of elements added through this site.
        /// </summary>
        public int Count
        {
            get { return _elements.Count; }
        }

        /// <summary>
        /// Hands the element to the host and returns it.
        /// </summary>
        public TElement Add<TElement>(TElement uiElement)
        {
            _adapter.Add(uiElement);
            _elements.Add(uiElement);
            return uiElement;
        }

        /// <summary>
        /// Whether the element was added through this site.
        /// </summary>
        public bool Contains(object uiElement)
        {
            return _elements.Contains(uiElement);
        }

        /// <summary>
        /// Takes the element out of the host.
        /// </summary>
        public bool Remove(object uiElement)
        {
            if (!_elements.Remove(uiElement))
            {
                return false;
            }
            _adapter.Remove(uiElement);
            return true;
        }

        /// <summary>
        /// Enumerates the elements added through this site.
        /// </summary>
        public IEnumerator<object> GetEnumerator()
        {
            return _elements.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// The UI extension sites of a WorkItem, by name; a lookup continues in the parent WorkItems.
    /// </summary>
    public class UIExtensionSiteCollection : IEnumerable<string>
    {
        private readonly WorkItem _workItem;
        private readonly Dictionary<string, UIExtensionSite> _sites = new Dictionary<string, UIExtensionSite>();

        internal UIExtensionSiteCollection(WorkItem workItem)
        {
            _workItem = workItem;
        }

        /// <summary>
        /// The site with the name (here or in a parent WorkItem); throws
        /// <see cref="KeyNotFoundException"/> if none is registered.
        /// </summary>
        public UIExtensionSite this[string siteName]
        {
            get
            {
                UIExtensionSite site = Find(siteName);
                if (site == null)
                {
                    throw new KeyNotFoundException("No UI extension site \"" + siteName + "\" is registered.");
                }
                return site;
            }
        }

        /// <summary>
        /// Registers a site whose elements the adapter puts into the host.
        /// </summary>
        public UIExtensionSite RegisterSite(string siteName, IUIElementAdapter adapter)
        {
            UIExtensionSite site = new UIExtensionSite(adapter);
            _sites.Add(siteName, site);
            return site;
        }

        /// <summary>
        /// Registers a site over a host object: an <see cref="IUIElementAdapter"/> is used as it
        /// is, an <see cref="IList"/> (a control collection, an item collection) gets its elements
        /// added to it.
        /// </summary>
        public UIExtensionSite RegisterSite(string siteName, object uiElement)
        {
            IUIElementAdapter adapter = uiElement as IUIElementAdapter;
            if (adapter == null)
            {
                IList list = uiElement as IList;
                if (list == null)
                {
                    throw new ArgumentException("No adapter for a " + uiElement.GetType().FullName + "; register an IUIElementAdapter.", "uiElement");
                }
                adapter = new ListUIElementAdapter(list);
            }
            return RegisterSite(siteName, adapter);
        }

        /// <summary>
        /// Whether a site with the name is registered here or in a parent WorkItem.
        /// </summary>
        public bool Contains(string siteName)
        {
            return Find(siteName) != null;
        }

        /// <summary>
        /// Removes the site registered here under the name.
        /// </summary>
        public void UnregisterSite(string siteName)
        {
            _sites.Remove(siteName);
        }

        /// <summary>
        /// Enumerates the names of the sites registered here.
        /// </summary>
        public IEnumerator<string> GetEnumerator()
        {
            return _sites.Keys.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        private UIExtensionSite Find(string siteName)
        {
            UIExtensionSite site;
            if (_sites.TryGetValue(siteName, out site))
            {
                return site;
            }
            return _workItem.Parent != null ? _workItem.Parent.UIExtensionSites.Find(siteName) : null;
        }
    }
}

namespace Microsoft.Practices.CompositeUI.UIElements
{
    /// <summary>
    /// Puts UI elements into a host and takes them out again.
    /// </summary>
    public interface IUIElementAdapter
    {
        /// <summary>
        /// Adds the element to the host; returns the element added.
        /// </summary>
        object Add(object uiElement);

        /// <summary>
        /// Removes the element from the host.
        /// </summary>
        void Remove(object uiElement);
    }

    /// <summary>
    /// An adapter over a list (a control collection, an item collection).
    /// </summary>
    public class ListUIElementAdapter : IUIElementAdapter
    {
        private readonly IList _list;

        /// <summary>
        /// Creates the adapter over the list.
        /// </summary>
        public ListUIElementAdapter(IList list)
        {
            if (list == null)
            {
                throw new ArgumentNullException("list");
            }
            _list = list;
        }

        /// <summary>
        /// Appends the element to the list.
        /// </summary>
        public object Add(object uiElement)
        {
            _list.Add(uiElement);
            return uiElement;
        }

        /// <summary>
        /// Removes the element from the list.
        /// </summary>
        public void Remove(object uiElement)
        {
            _list.Remove(uiElement);
        }
    }
}
