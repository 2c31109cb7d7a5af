// Stand-in for the Composite UI Application Block (CAB), written from the callers.
// Named commands: [CommandHandler] methods run when an invoker (through a command adapter) fires.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Microsoft.Practices.CompositeUI.Commands
{
    /// <summary>
    /// A named command of a WorkItem. Its handlers are the [CommandHandler] methods of the
    /// WorkItem's objects; its invokers are UI elements bound through command adapters.
    /// </summary>
    public class Command
    {
        private readonly string _name;
        private readonly List<CommandAdapter> _adapters = new List<CommandAdapter>();

        /// <summary>
        /// Creates the command with its name.
        /// </summary>
        public Command(string name)
        {
            _name = name;
        }

        /// <summary>
        /// Raised when the command executes; the [CommandHandler] methods are attached here.
        /// </summary>
        public event EventHandler ExecuteAction;

        /// <summary>
        /// The command name.
        /// </summary>
        public string Name
        {
            get { return _name; }
        }

        /// <summary>
        /// The adapters bound to the command.
        /// </summary>
        public IList<CommandAdapter> Adapters
        {
            get { return _adapters.AsReadOnly(); }
        }

        /// <summary>
        /// Runs the handlers.
        /// </summary>
        public void Execute()
        {
            EventHandler handler = ExecuteAction;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Binds an adapter: when one of its invokers fires, the command executes.
        /// </summary>
        public void AddCommandAdapter(CommandAdapter adapter)
        {
            if (adapter == null)
            {
                throw new ArgumentNullException("adapter");
            }
            _adapters.Add(adapter);
            adapter.BindCommand(this);
        }

        /// <summary>
        /// Unbinds an adapter.
        /// </summary>
        public void RemoveCommandAdapter(CommandAdapter adapter)
        {
            if (_adapters.Remove(adapter))
            {
                adapter.UnbindCommand(this);
            }
        }

        /// <summary>
        /// Binds the named event of an invoker (any object whose event has an
        /// <c>(object, EventArgs)</c>-compatible signature) to the command.
        /// </summary>
        public void AddInvoker(object invoker, string eventName)
        {
            AddCommandAdapter(new EventCommandAdapter<object>(invoker, eventName));
        }

        internal void OnAdapterFired(object sender, EventArgs e)
        {
            Execute();
        }
    }

    /// <summary>
    /// Connects UI elements (invokers) to commands: an invoker firing raises
    /// <see cref="ExecuteCommand"/>, which executes the bound commands.
    /// </summary>
    public abstract class CommandAdapter : IDisposable
    {
        /// <summary>
        /// Raised when an invoker fires.
        /// </summary>
        public event EventHandler ExecuteCommand;

        /// <summary>
        /// Adds an invoker and the name of its event that fires the command.
        /// </summary>
        public abstract void AddInvoker(object invoker, string eventName);

        /// <summary>
        /// Removes an invoker.
        /// </summary>
        public abstract void RemoveInvoker(object invoker, string eventName);

        /// <summary>
        /// Binds the adapter to a command.
        /// </summary>
        public virtual void BindCommand(Command command)
        {
            ExecuteCommand += command.OnAdapterFired;
        }

        /// <summary>
        /// Unbinds the adapter from a command.
        /// </summary>
        public virtual void UnbindCommand(Command command)
        {
            ExecuteCommand -= command.OnAdapterFired;
        }

        /// <summary>
        /// Raises <see cref="ExecuteCommand"/>.
        /// </summary>
        protected virtual void FireCommand()
        {
            EventHandler handler = ExecuteCommand;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Releases the invokers.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases the invokers.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }
    }

    /// <summary>
    /// A command adapter that listens to a named event of its invokers (found by reflection; the
    /// event's handler type must take <c>(object, EventArgs)</c> or a derived argument type).
    /// </summary>
    /// <typeparam name="TInvoker">The invoker type.</typeparam>
    public class EventCommandAdapter<TInvoker> : CommandAdapter
        where TInvoker : class
    {
        private readonly List<KeyValuePair<TInvoker, EventInfo>> _invokers = new List<KeyValuePair<TInvoker, EventInfo>>();
        private readonly List<Delegate> _handlers = new List<Delegate>();

        /// <summary>
        /// Creates an adapter without invokers.
        /// </summary>
        public EventCommandAdapter()
        {
        }

        /// <summary>
        /// Creates an adapter for the invoker's named event.
        /// </summary>
        public EventCommandAdapter(TInvoker invoker, string eventName)
        {
            AddInvoker(invoker, eventName);
        }

        /// <summary>
        /// The invokers.
        /// </summary>
        public IList<TInvoker> Invokers
        {
            get
            {
                List<TInvoker> invokers = new List<TInvoker>();
                foreach (KeyValuePair<TInvoker, EventInfo> pair in _invokers)
                {
                    invokers.Add(pair.Key);
                }
                return invokers;
            }
        }

        /// <summary>
        /// Adds an invoker; it must be a TInvoker with the named event.
        /// </summary>
        public override void AddInvoker(object invoker, string eventName)
        {
            TInvoker typed = invoker as TInvoker;
            if (typed == null)
            {
                throw new ArgumentException("The invoker is not a " + typeof(TInvoker).Name + ".", "invoker");
            }
            EventInfo eventInfo = invoker.GetType().GetEvent(eventName);
            if (eventInfo == null)
            {
                throw new ArgumentException("The invoker has no event " + eventName + ".", "eventName");
            }
            MethodInfo handlerMethod = typeof(EventCommandAdapter<TInvoker>).GetMethod("InvokerFired", BindingFlags.NonPublic | BindingFlags.Instance);
            Delegate handler = Delegate.CreateDelegate(eventInfo.EventHandlerType, this, handlerMethod);
            eventInfo.AddEventHandler(invoker, handler);
            _invokers.Add(new KeyValuePair<TInvoker, EventInfo>(typed, eventInfo));
            _handlers.Add(handler);
        }

        /// <summary>
        /// Removes an invoker.
        /// </summary>
        public override void RemoveInvoker(object invoker, string eventName)
        {
            for (int i = _invokers.Count - 1; i >= 0; i--)
            {
                if (ReferenceEquals(_invokers[i].Key, invoker) && _invokers[i].Value.Name == eventName)
                {
                    _invokers[i].Value.RemoveEventHandler(invoker, _handlers[i]);
                    _invokers.RemoveAt(i);
                    _handlers.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Unhooks all invokers.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                for (int i = _invokers.Count - 1; i >= 0; i--)
                {
                    RemoveInvoker(_invokers[i].Key, _invokers[i].Value.Name);
                }
            }
            base.Dispose(disposing);
        }

        private void InvokerFired(object sender, EventArgs e)
        {
            FireCommand();
        }
    }
}
