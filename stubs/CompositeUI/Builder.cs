// Stand-in for the Composite UI Application Block (CAB) and ObjectBuilder, written from the callers.
// Builds objects by reflection: constructor choice and parameters, then property injection.
using System;
using System.Reflection;
using Microsoft.Practices.CompositeUI;

namespace Microsoft.Practices.ObjectBuilder
{
    /// <summary>
    /// Creates objects for a WorkItem: [InjectionConstructor] (or the parameterless, or the only
    /// public constructor) with [ServiceDependency]/[CreateNew] parameters, then fills the
    /// [ServiceDependency] and [CreateNew] properties.
    /// </summary>
    internal static class Builder
    {
        private const BindingFlags InstanceMembers = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>
        /// Constructs an object of the type; constructor parameters are resolved in the WorkItem.
        /// </summary>
        public static object Create(Type type, WorkItem workItem)
        {
            ConstructorInfo constructor = SelectConstructor(type);
            ParameterInfo[] parameters = constructor.GetParameters();
            object[] arguments = new object[parameters.Length];
            for (int i = 0; i < parameters.Length; i++)
            {
                arguments[i] = Resolve(parameters[i].ParameterType, parameters[i], workItem);
            }
            try
            {
                return constructor.Invoke(arguments);
            }
            catch (TargetInvocationException ex)
            {
                throw new BuildFailedException(type, ex.InnerException);
            }
        }

        /// <summary>
        /// Fills the [ServiceDependency] and [CreateNew] properties of an existing object.
        /// </summary>
        public static void BuildUp(object item, WorkItem workItem)
        {
            foreach (PropertyInfo property in item.GetType().GetProperties(InstanceMembers))
            {
                if (!property.CanWrite || property.GetIndexParameters().Length > 0)
                {
                    continue;
                }
                if (!property.IsDefined(typeof(ServiceDependencyAttribute), true) && !property.IsDefined(typeof(CreateNewAttribute), true))
                {
                    continue;
                }
                object value = Resolve(property.PropertyType, property, workItem);
                try
                {
                    property.GetSetMethod(true).Invoke(item, new object[] { value });
                }
                catch (TargetInvocationException ex)
                {
                    throw new BuildFailedException(item.GetType(), ex.InnerException);
                }
            }
        }

        private static object Resolve(Type type, ICustomAttributeProvider member, WorkItem workItem)
        {
            if (member.IsDefined(typeof(CreateNewAttribute), true))
            {
                return workItem.Items.AddNew(type);
            }
            if (type.IsAssignableFrom(workItem.GetType()))
            {
                return workItem;
            }
            return workItem.Services.Get(type, true);
        }

        private static ConstructorInfo SelectConstructor(Type type)
        {
            ConstructorInfo[] constructors = type.GetConstructors();
            foreach (ConstructorInfo constructor in constructors)
            {
                if (constructor.IsDefined(typeof(InjectionConstructorAttribute), true))
                {
                    return constructor;
                }
            }
            foreach (ConstructorInfo constructor in constructors)
            {
                if (constructor.GetParameters().Length == 0)
                {
                    return constructor;
                }
            }
            if (constructors.Length == 1)
            {
                return constructors[0];
            }
            throw new BuildFailedException(type, new MissingMethodException(type.FullName, ".ctor"));
        }
    }

    /// <summary>
    /// Thrown when an object cannot be built.
    /// </summary>
    public class BuildFailedException : Exception
    {
        /// <summary>
        /// Builds the exception for the type that failed.
        /// </summary>
        public BuildFailedException(Type type, Exception inner)
            : base("Failed to build " + type.FullName + (inner != null ? ": " + inner.Message : ""), inner)
        {
        }
    }
}
