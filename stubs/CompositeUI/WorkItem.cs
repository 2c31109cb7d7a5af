// Stand-in for the Composite UI Application Block (CAB), written from the callers.
// The WorkItem: a container of services, items, smart parts, workspaces, child WorkItems,
// event topics, commands and UI extension sites.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI.Collections;
using Microsoft.Practices.CompositeUI.Commands;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.ObjectBuilder;

namespace Microsoft.Practices.CompositeUI
{
    /// <summary>
    /// A unit of work: holds the objects of a use case and wires them. Objects added or built
    /// through its collections get their [ServiceDependency]/[CreateNew] injections, their
    /// [EventSubscription] and [CommandHandler] methods are registered, and the workspaces and
    /// [SmartPart] controls nested in an added control are registered too.
    /// </summary>
    public class WorkItem
    {
        private const BindingFlags InstanceMethods = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        private WorkItem _parent;
        private readonly string _id = Guid.NewGuid().ToString();
        private readonly List<KeyValuePair<string, object>> _items = new List<KeyValuePair<string, object>>();
        private readonly List<KeyValuePair<string, object>> _workItems = new List<KeyValuePair<string, object>>();
        private readonly List<KeyValuePair<string, object>> _workspaces = new List<KeyValuePair<string, object>>();
        private readonly List<KeyValuePair<string, object>> _eventTopics = new List<KeyValuePair<string, object>>();
        private readonly List<KeyValuePair<string, object>> _commands = new List<KeyValuePair<string, object>>();
        private readonly Dictionary<object, List<Action>> _teardowns = new Dictionary<object, List<Action>>(ReferenceComparer.Instance);
        private readonly ServiceCollection _services;
        private readonly ManagedObjectCollection<object> _itemCollection;
        private readonly ManagedObjectCollection<object> _smartPartCollection;
        private readonly ManagedObjectCollection<WorkItem> _workItemCollection;
        private readonly ManagedObjectCollection<IWorkspace> _workspaceCollection;
        private readonly ManagedObjectCollection<EventTopic> _eventTopicCollection;
        private readonly ManagedObjectCollection<Command> _commandCollection;
        private readonly UIExtensionSiteCollection _uiExtensionSites;
        private bool _initialized;
        private WorkItemStatus _status = WorkItemStatus.Inactive;

        /// <summary>
        /// Creates a WorkItem; it is a root WorkItem until it is added to another one's WorkItems.
        /// </summary>
        public WorkItem()
        {
            _services = new ServiceCollection(this);
            _itemCollection = new ManagedObjectCollection<object>(this, _items, null, null, null);
            _smartPartCollection = new ManagedObjectCollection<object>(this, _items, IsSmartPart, null, null);
            _workItemCollection = new ManagedObjectCollection<WorkItem>(this, _workItems, null, null, null);
            _workspaceCollection = new ManagedObjectCollection<IWorkspace>(this, _workspaces, null,
                delegate { return _parent != null ? _parent.Workspaces : null; }, null);
            _eventTopicCollection = new ManagedObjectCollection<EventTopic>(this, _eventTopics, null,
                null, delegate(string name) { return new EventTopic(name); });
            _commandCollection = new ManagedObjectCollection<Command>(this, _commands, null,
                delegate { return _parent != null ? _parent.Commands : null; },
                delegate(string name) { return new Command(name); });
            _uiExtensionSites = new UIExtensionSiteCollection(this);
        }

        #region Properties

        /// <summary>
        /// The ID of the WorkItem.
        /// </summary>
        public string ID
        {
            get { return _id; }
        }

        /// <summary>
        /// The WorkItem this one was added to (null for the root).
        /// </summary>
        public WorkItem Parent
        {
            get { return _parent; }
        }

        /// <summary>
        /// The topmost WorkItem.
        /// </summary>
        public WorkItem RootWorkItem
        {
            get
            {
                WorkItem root = this;
                while (root._parent != null)
                {
                    root = root._parent;
                }
                return root;
            }
        }

        /// <summary>
        /// Whether the WorkItem is inactive, running or terminated.
        /// </summary>
        public WorkItemStatus Status
        {
            get { return _status; }
        }

        /// <summary>
        /// The services; a lookup that misses here continues in the parent WorkItems.
        /// </summary>
        public ServiceCollection Services
        {
            get { return _services; }
        }

        /// <summary>
        /// All objects of the WorkItem.
        /// </summary>
        public ManagedObjectCollection<object> Items
        {
            get { return _itemCollection; }
        }

        /// <summary>
        /// The objects of <see cref="Items"/> whose class carries [SmartPart].
        /// </summary>
        public ManagedObjectCollection<object> SmartParts
        {
            get { return _smartPartCollection; }
        }

        /// <summary>
        /// The child WorkItems.
        /// </summary>
        public ManagedObjectCollection<WorkItem> WorkItems
        {
            get { return _workItemCollection; }
        }

        /// <summary>
        /// The workspaces by name; a lookup that misses here continues in the parent WorkItems
        /// and gives null when no WorkItem has it.
        /// </summary>
        public ManagedObjectCollection<IWorkspace> Workspaces
        {
            get { return _workspaceCollection; }
        }

        /// <summary>
        /// The event topics by name, shared by the whole WorkItem tree; a missing one is created.
        /// </summary>
        public ManagedObjectCollection<EventTopic> EventTopics
        {
            get
            {
                WorkItem root = RootWorkItem;
                return root == this ? _eventTopicCollection : root.EventTopics;
            }
        }

        /// <summary>
        /// The commands by name; looked up here and in the parents, and created here when missing.
        /// </summary>
        public ManagedObjectCollection<Command> Commands
        {
            get { return _commandCollection; }
        }

        /// <summary>
        /// The UI extension sites by name; a lookup continues in the parent WorkItems.
        /// </summary>
        public UIExtensionSiteCollection UIExtensionSites
        {
            get { return _uiExtensionSites; }
        }

        #endregion

        #region Life cycle

        /// <summary>
        /// Runs <see cref="OnInitialized"/> for a root WorkItem made with new (child WorkItems
        /// made through <see cref="WorkItems"/> are initialized when added).
        /// </summary>
        public void InitializeRootWorkItem()
        {
            Initialize();
        }

        /// <summary>
        /// Starts the WorkItem.
        /// </summary>
        public void Run()
        {
            _status = WorkItemStatus.Active;
            OnRunStarted();
        }

        /// <summary>
        /// Ends the WorkItem: terminates the child WorkItems, unwires and forgets every object
        /// and leaves the parent.
        /// </summary>
        public void Terminate()
        {
            if (_status == WorkItemStatus.Terminated)
            {
                return;
            }
            OnTerminating();
            foreach (KeyValuePair<string, WorkItem> child in _workItemCollection)
            {
                child.Value.Terminate();
            }
            foreach (KeyValuePair<string, object> item in _itemCollection)
            {
                _itemCollection.Remove(item.Value);
            }
            foreach (KeyValuePair<string, IWorkspace> workspace in _workspaceCollection)
            {
                if (ContainsIn(_workspaces, workspace.Value))
                {
                    _workspaceCollection.Remove(workspace.Value);
                }
            }
            if (_parent != null)
            {
                _parent.RemoveFromCollection(_parent._workItems, this);
            }
            _status = WorkItemStatus.Terminated;
        }

        /// <summary>
        /// Called once the WorkItem has its parent and its injections.
        /// </summary>
        protected virtual void OnInitialized()
        {
        }

        /// <summary>
        /// Called by <see cref="Run"/>.
        /// </summary>
        protected virtual void OnRunStarted()
        {
        }

        /// <summary>
        /// Called at the start of <see cref="Terminate"/>.
        /// </summary>
        protected virtual void OnTerminating()
        {
        }

        private void Initialize()
        {
            if (_initialized)
            {
                return;
            }
            _initialized = true;
            OnInitialized();
        }

        #endregion

        #region Building and wiring

        /// <summary>
        /// Builds a new object of the type in this WorkItem (constructor and property injection,
        /// subscriptions, command handlers) without adding it to a collection.
        /// </summary>
        internal object BuildObject(Type type)
        {
            object built = Builder.Create(type, this);
            Builder.BuildUp(built, this);
            Wire(built);
            return built;
        }

        /// <summary>
        /// Injects and wires a service added from outside (once).
        /// </summary>
        internal void WireService(object service)
        {
            if (!_teardowns.ContainsKey(service))
            {
                Builder.BuildUp(service, this);
                Wire(service);
            }
        }

        internal object BuildIntoCollection(List<KeyValuePair<string, object>> store, Type type, string id)
        {
            if (store == _workItems)
            {
                WorkItem child = (WorkItem)Builder.Create(type, this);
                child._parent = this;
                Builder.BuildUp(child, this);
                Store(store, child, id ?? child.ID);
                child.Initialize();
                return child;
            }
            object built = Builder.Create(type, this);
            return AddToCollection(store, built, id);
        }

        internal object AddToCollection(List<KeyValuePair<string, object>> store, object item, string id)
        {
            if (ContainsIn(store, item))
            {
                return item;
            }
            if (store == _workItems)
            {
                WorkItem child = (WorkItem)item;
                child._parent = this;
                Store(store, child, id ?? child.ID);
                child.Initialize();
                return child;
            }
            Store(store, item, id ?? NewId(item));
            if (!_teardowns.ContainsKey(item))
            {
                Builder.BuildUp(item, this);
                Wire(item);
            }
            return item;
        }

        internal void RemoveFromCollection(List<KeyValuePair<string, object>> store, object item)
        {
            bool removed = false;
            lock (store)
            {
                for (int i = store.Count - 1; i >= 0; i--)
                {
                    if (ReferenceEquals(store[i].Value, item))
                    {
                        store.RemoveAt(i);
                        removed = true;
                    }
                }
            }
            if (removed && store != _workItems && !ContainsIn(_items, item) && !ContainsIn(_workspaces, item))
            {
                Unwire(item);
            }
        }

        private void Store(List<KeyValuePair<string, object>> store, object item, string id)
        {
            lock (store)
            {
                foreach (KeyValuePair<string, object> pair in store)
                {
                    if (pair.Key == id)
                    {
                        throw new ArgumentException("An object with the ID \"" + id + "\" is already in the collection.", "id");
                    }
                }
                store.Add(new KeyValuePair<string, object>(id, item));
            }
        }

        private static string NewId(object item)
        {
            Control control = item as Control;
            if (control != null && !string.IsNullOrEmpty(control.Name) && !(control is IWorkspace))
            {
                return control.Name + "_" + Guid.NewGuid().ToString();
            }
            return Guid.NewGuid().ToString();
        }

        private static bool ContainsIn(List<KeyValuePair<string, object>> store, object item)
        {
            lock (store)
            {
                foreach (KeyValuePair<string, object> pair in store)
                {
                    if (ReferenceEquals(pair.Value, item))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Registers the subscriptions and command handlers of the object, and the workspaces and
        /// smart parts nested in it when it is a control.
        /// </summary>
        private void Wire(object item)
        {
            List<Action> teardown = new List<Action>();
            _teardowns[item] = teardown;

            foreach (MethodInfo method in item.GetType().GetMethods(InstanceMethods))
            {
                foreach (EventSubscriptionAttribute subscription in method.GetCustomAttributes(typeof(EventSubscriptionAttribute), true))
                {
                    EventTopic topic = EventTopics[subscription.Topic];
                    topic.AddSubscription(item, method, subscription.ThreadOption, this);
                    teardown.Add(delegate { topic.RemoveSubscription(item, method); });
                }
                foreach (CommandHandlerAttribute handlerAttribute in method.GetCustomAttributes(typeof(CommandHandlerAttribute), true))
                {
                    Command command = Commands[handlerAttribute.CommandName];
                    EventHandler handler = (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), item, method);
                    command.ExecuteAction += handler;
                    teardown.Add(delegate { command.ExecuteAction -= handler; });
                }
            }

            Control control = item as Control;
            if (control != null)
            {
                AddControlHierarchy(control, teardown);
            }

            IComponent component = item as IComponent;
            if (component != null)
            {
                EventHandler disposed = delegate
                {
                    RemoveFromCollection(_items, item);
                    RemoveFromCollection(_workspaces, item);
                };
                component.Disposed += disposed;
                teardown.Add(delegate { component.Disposed -= disposed; });
            }
        }

        private void AddControlHierarchy(Control parent, List<Action> teardown)
        {
            foreach (Control child in parent.Controls)
            {
                if (child is IWorkspace)
                {
                    IWorkspace workspace = (IWorkspace)child;
                    // A name already taken here (two nested workspaces of the same name) gets a
                    // generated ID, so the first one keeps the name.
                    string name = string.IsNullOrEmpty(child.Name) || _workspaceCollection.Contains(child.Name) ? Guid.NewGuid().ToString() : child.Name;
                    if (!ContainsIn(_workspaces, child))
                    {
                        _workspaceCollection.Add(workspace, name);
                        teardown.Add(delegate { RemoveFromCollection(_workspaces, workspace); });
                    }
                }
                else if (IsSmartPart(child))
                {
                    if (!ContainsIn(_items, child))
                    {
                        _itemCollection.Add(child);
                        Control nested = child;
                        teardown.Add(delegate { RemoveFromCollection(_items, nested); });
                    }
                }
                else
                {
                    AddControlHierarchy(child, teardown);
                }
            }
        }

        private void Unwire(object item)
        {
            List<Action> teardown;
            if (!_teardowns.TryGetValue(item, out teardown))
            {
                return;
            }
            _teardowns.Remove(item);
            foreach (Action action in teardown)
            {
                action();
            }
        }

        private static bool IsSmartPart(object item)
        {
            return item != null && item.GetType().IsDefined(typeof(SmartPartAttribute), true);
        }

        #endregion

        /// <summary>
        /// Compares keys by reference, so objects with their own Equals are kept apart.
        /// </summary>
        private sealed class ReferenceComparer : IEqualityComparer<object>
        {
            public static readonly ReferenceComparer Instance = new ReferenceComparer();

            public new bool Equals(object x, object y)
            {
                return ReferenceEquals(x, y);
            }

            public int GetHashCode(object obj)
            {
                return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(obj);
            }
        }
    }

    /// <summary>
    /// The state of a WorkItem.
    /// </summary>
    public enum WorkItemStatus
    {
        /// <summary>Not yet run.</summary>
        Inactive,
        /// <summary>Run was called.</summary>
        Active,
        /// <summary>Terminate was called.</summary>
        Terminated
    }
}
