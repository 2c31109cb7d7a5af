// Stand-in for the Composite UI Application Block (CAB) and ObjectBuilder, written from the callers.
// The attributes that mark what the WorkItem injects, wires and registers.
using System;

namespace Microsoft.Practices.CompositeUI
{
    /// <summary>
    /// Marks a property or constructor parameter that receives a service of the WorkItem
    /// (or the WorkItem itself) when the object is built. A missing service throws.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Parameter)]
    public sealed class ServiceDependencyAttribute : Attribute
    {
    }

    /// <summary>
    /// Marks a class of a module assembly as a service; the module loader adds it to the
    /// root WorkItem's services under <see cref="RegisterAs"/>.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class ServiceAttribute : Attribute
    {
        private readonly Type _registerAs;

        /// <summary>
        /// Registers the class under the given service type.
        /// </summary>
        public ServiceAttribute(Type registerAs)
        {
            _registerAs = registerAs;
        }

        /// <summary>
        /// The service type the class is registered under (null: its own type).
        /// </summary>
        public Type RegisterAs
        {
            get { return _registerAs; }
        }

        /// <summary>
        /// True builds the service only when it is first asked for.
        /// </summary>
        public bool AddOnDemand { get; set; }
    }

    /// <summary>
    /// Names the module an assembly holds.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    public sealed class ModuleAttribute : Attribute
    {
        private readonly string _name;

        /// <summary>
        /// Gives the module its name.
        /// </summary>
        public ModuleAttribute(string name)
        {
            _name = name;
        }

        /// <summary>
        /// The module name.
        /// </summary>
        public string Name
        {
            get { return _name; }
        }
    }

    /// <summary>
    /// Names a module the assembly's module depends on.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ModuleDependencyAttribute : Attribute
    {
        private readonly string _name;

        /// <summary>
        /// Names the module depended on.
        /// </summary>
        public ModuleDependencyAttribute(string name)
        {
            _name = name;
        }

        /// <summary>
        /// The name of the module depended on.
        /// </summary>
        public string Name
        {
            get { return _name; }
        }
    }
}

namespace Microsoft.Practices.ObjectBuilder
{
    /// <summary>
    /// Marks a property or constructor parameter that receives a newly built object, which is
    /// added to the WorkItem's items (so its own injections and subscriptions work too).
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Parameter)]
    public sealed class CreateNewAttribute : Attribute
    {
    }

    /// <summary>
    /// Marks the constructor used when the object is built.
    /// </summary>
    [AttributeUsage(AttributeTargets.Constructor)]
    public sealed class InjectionConstructorAttribute : Attribute
    {
    }
}

namespace Microsoft.Practices.CompositeUI.SmartParts
{
    /// <summary>
    /// Marks a view class as a smart part: it is listed in <see cref="WorkItem.SmartParts"/>
    /// and, when nested in another smart part's controls, added to the WorkItem as well.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class SmartPartAttribute : Attribute
    {
    }
}

namespace Microsoft.Practices.CompositeUI.EventBroker
{
    /// <summary>
    /// Marks a method <c>void (object sender, TEventArgs e)</c> as a subscriber of a topic.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class EventSubscriptionAttribute : Attribute
    {
        private readonly string _topic;

        /// <summary>
        /// Subscribes to the topic on the publisher's thread.
        /// </summary>
        public EventSubscriptionAttribute(string topic)
            : this(topic, ThreadOption.Publisher)
        {
        }

        /// <summary>
        /// Subscribes to the topic on the given thread.
        /// </summary>
        public EventSubscriptionAttribute(string topic, ThreadOption threadOption)
        {
            _topic = topic;
            ThreadOption = threadOption;
        }

        /// <summary>
        /// The topic name.
        /// </summary>
        public string Topic
        {
            get { return _topic; }
        }

        /// <summary>
        /// The thread the subscriber is called on.
        /// </summary>
        public ThreadOption ThreadOption { get; set; }
    }
}

namespace Microsoft.Practices.CompositeUI.Commands
{
    /// <summary>
    /// Marks a method <c>void (object sender, EventArgs e)</c> as the handler of a command.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class CommandHandlerAttribute : Attribute
    {
        private readonly string _commandName;

        /// <summary>
        /// Handles the named command.
        /// </summary>
        public CommandHandlerAttribute(string commandName)
        {
            _commandName = commandName;
        }

        /// <summary>
        /// The command name.
        /// </summary>
        public string CommandName
        {
            get { return _commandName; }
        }
    }
}
