// Stand-in for the Composite UI Application Block (CAB), written from the callers.
// The event broker: named topics that deliver to the [EventSubscription] methods of the objects
// of the WorkItem tree.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;

namespace Microsoft.Practices.CompositeUI.EventBroker
{
    /// <summary>
    /// The thread a subscriber is called on.
    /// </summary>
    public enum ThreadOption
    {
        /// <summary>The thread that fires the topic.</summary>
        Publisher,
        /// <summary>A thread-pool thread.</summary>
        Background,
        /// <summary>The user interface thread.</summary>
        UserInterface
    }

    /// <summary>
    /// Which subscribers a firing reaches, seen from the WorkItem passed to Fire.
    /// </summary>
    public enum PublicationScope
    {
        /// <summary>Every subscriber of the WorkItem tree.</summary>
        Global,
        /// <summary>Only subscribers of the WorkItem passed to Fire.</summary>
        WorkItem,
        /// <summary>Subscribers of the WorkItem passed to Fire and of its descendants.</summary>
        Descendants
    }

    /// <summary>
    /// A named event topic. Subscribers are the [EventSubscription] methods of objects built or
    /// added in a WorkItem of the tree.
    /// </summary>
    public class EventTopic
    {
        private readonly string _name;
        private readonly List<Subscription> _subscriptions = new List<Subscription>();
        private bool _enabled = true;

        /// <summary>
        /// Creates the topic with its name.
        /// </summary>
        public EventTopic(string name)
        {
            _name = name;
        }

        /// <summary>
        /// The topic name.
        /// </summary>
        public string Name
        {
            get { return _name; }
        }

        /// <summary>
        /// False makes Fire do nothing.
        /// </summary>
        public bool Enabled
        {
            get { return _enabled; }
            set { _enabled = value; }
        }

        /// <summary>
        /// The number of subscriptions.
        /// </summary>
        public int SubscriptionCount
        {
            get
            {
                lock (_subscriptions)
                {
                    return _subscriptions.Count;
                }
            }
        }

        /// <summary>
        /// Fires the topic to every subscriber of the WorkItem tree.
        /// </summary>
        public void Fire(object sender, EventArgs e, WorkItem workItem)
        {
            Fire(sender, e, workItem, PublicationScope.Global);
        }

        /// <summary>
        /// Fires the topic to the subscribers the scope selects. Every subscriber is called even if
        /// one throws; the exceptions are then thrown together as an <see cref="EventTopicException"/>.
        /// </summary>
        public void Fire(object sender, EventArgs e, WorkItem workItem, PublicationScope scope)
        {
            if (!_enabled)
            {
                return;
            }
            List<Subscription> subscriptions;
            lock (_subscriptions)
            {
                subscriptions = new List<Subscription>(_subscriptions);
            }
            List<Exception> exceptions = new List<Exception>();
            foreach (Subscription subscription in subscriptions)
            {
                if (!InScope(subscription.WorkItem, workItem, scope))
                {
                    continue;
                }
                try
                {
                    subscription.Deliver(sender, e);
                }
                catch (Exception ex)
                {
                    exceptions.Add(ex);
                }
            }
            if (exceptions.Count > 0)
            {
                throw new EventTopicException(this, exceptions);
            }
        }

        internal void AddSubscription(object subscriber, MethodInfo method, ThreadOption threadOption, WorkItem workItem)
        {
            lock (_subscriptions)
            {
                _subscriptions.Add(new Subscription(subscriber, method, threadOption, workItem));
            }
        }

        internal void RemoveSubscription(object subscriber, MethodInfo method)
        {
            lock (_subscriptions)
            {
                _subscriptions.RemoveAll(delegate(Subscription s) { return ReferenceEquals(s.Subscriber, subscriber) && s.Method == method; });
            }
        }

        private static bool InScope(WorkItem subscriberWorkItem, WorkItem publisherWorkItem, PublicationScope scope)
        {
            switch (scope)
            {
                case PublicationScope.WorkItem:
                    return subscriberWorkItem == publisherWorkItem;
                case PublicationScope.Descendants:
                    for (WorkItem current = subscriberWorkItem; current != null; current = current.Parent)
                    {
                        if (current == publisherWorkItem)
                        {
                            return true;
                        }
                    }
                    return false;
                default:
                    return true;
            }
        }

        /// <summary>
        /// One subscriber method of one object.
        /// </summary>
        private sealed class Subscription
        {
            public readonly object Subscriber;
            public readonly MethodInfo Method;
            public readonly ThreadOption ThreadOption;
            public readonly WorkItem WorkItem;

            public Subscription(object subscriber, MethodInfo method, ThreadOption threadOption, WorkItem workItem)
            {
                Subscriber = subscriber;
                Method = method;
                ThreadOption = threadOption;
                WorkItem = workItem;
            }

            public void Deliver(object sender, EventArgs e)
            {
                object[] arguments = new object[] { sender, e };
                switch (ThreadOption)
                {
                    case ThreadOption.Background:
                        ThreadPool.QueueUserWorkItem(delegate { Invoke(arguments); });
                        break;
                    case ThreadOption.UserInterface:
                        Control marshal = FindUserInterfaceControl();
                        if (marshal != null)
                        {
                            Exception failure = null;
                            marshal.Invoke((MethodInvoker)delegate
                            {
                                try
                                {
                                    Invoke(arguments);
                                }
                                catch (Exception ex)
                                {
                                    failure = ex;
                                }
                            });
                            if (failure != null)
                            {
                                throw failure;
                            }
                        }
                        else
                        {
                            Invoke(arguments);
                        }
                        break;
                    default:
                        Invoke(arguments);
                        break;
                }
            }

            /// <summary>
            /// A control to marshal through when the caller is not on the user interface thread:
            /// the subscriber itself, else the first open form. Null: call directly.
            /// </summary>
            private Control FindUserInterfaceControl()
            {
                Control control = Subscriber as Control;
                if (control != null && control.IsHandleCreated && !control.IsDisposed)
                {
                    return control.InvokeRequired ? control : null;
                }
                FormCollection forms = Application.OpenForms;
                if (forms.Count > 0)
                {
                    Form form = forms[0];
                    if (form.IsHandleCreated && !form.IsDisposed && form.InvokeRequired)
                    {
                        return form;
                    }
                }
                return null;
            }

            private void Invoke(object[] arguments)
            {
                try
                {
                    Method.Invoke(Subscriber, arguments);
                }
                catch (TargetInvocationException ex)
                {
                    ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                }
            }
        }
    }

    /// <summary>
    /// Thrown by <see cref="EventTopic.Fire(object, EventArgs, WorkItem, PublicationScope)"/> when
    /// subscribers threw; holds their exceptions.
    /// </summary>
    public class EventTopicException : Exception
    {
        private readonly EventTopic _topic;
        private readonly List<Exception> _exceptions;

        /// <summary>
        /// Builds the exception for the topic and the subscribers' exceptions.
        /// </summary>
        public EventTopicException(EventTopic topic, List<Exception> exceptions)
            : base("One or more subscribers of the topic \"" + topic.Name + "\" threw: " + exceptions[0].Message, exceptions[0])
        {
            _topic = topic;
            _exceptions = exceptions;
        }

        /// <summary>
        /// The topic that was fired.
        /// </summary>
        public EventTopic Topic
        {
            get { return _topic; }
        }

        /// <summary>
        /// The subscribers' exceptions.
        /// </summary>
        public IList<Exception> Exceptions
        {
            get { return _exceptions.AsReadOnly(); }
        }
    }
}
