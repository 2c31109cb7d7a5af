// Stand-in for the Composite UI Application Block (CAB), written from the callers.
// Modules: ModuleInit, the module loader service, module info, and the authentication service
// contract the shell registers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Microsoft.Practices.CompositeUI.Configuration;
using Microsoft.Practices.CompositeUI.Services;

namespace Microsoft.Practices.CompositeUI
{
    /// <summary>
    /// The entry class of a module; the loader builds it in the WorkItem (with injection) and
    /// calls <see cref="AddServices"/>, then <see cref="Load"/>.
    /// </summary>
    public class ModuleInit
    {
        /// <summary>
        /// Adds the module's services.
        /// </summary>
        public virtual void AddServices()
        {
        }

        /// <summary>
        /// Loads the module (adds its WorkItems, views, menu entries).
        /// </summary>
        public virtual void Load()
        {
        }
    }
}

namespace Microsoft.Practices.CompositeUI.Configuration
{
    /// <summary>
    /// Describes a module to load.
    /// </summary>
    public interface IModuleInfo
    {
        /// <summary>
        /// The module's assembly file (relative paths count from the application folder).
        /// </summary>
        string AssemblyFile { get; }
    }

    /// <summary>
    /// A module given by its assembly file.
    /// </summary>
    public class ModuleInfo : IModuleInfo
    {
        private readonly string _assemblyFile;

        /// <summary>
        /// Describes the module in the assembly file.
        /// </summary>
        public ModuleInfo(string assemblyFile)
        {
            _assemblyFile = assemblyFile;
        }

        /// <summary>
        /// The module's assembly file.
        /// </summary>
        public string AssemblyFile
        {
            get { return _assemblyFile; }
        }
    }
}

namespace Microsoft.Practices.CompositeUI.Services
{
    /// <summary>
    /// Authenticates the user. The shell registers an implementation.
    /// </summary>
    public interface IAuthenticationService
    {
    }

    /// <summary>
    /// Loads modules into a WorkItem.
    /// </summary>
    public interface IModuleLoaderService
    {
        /// <summary>
        /// Loads the modules' assemblies; adds their [Service] classes to the WorkItem's services
        /// and builds and runs their <see cref="ModuleInit"/> classes.
        /// </summary>
        void Load(WorkItem workItem, params IModuleInfo[] modules);
    }

    /// <summary>
    /// Loads module assemblies: for each, the [Service] classes are registered in the WorkItem
    /// (built at once unless AddOnDemand, in dependency order), then every public non-abstract
    /// <see cref="ModuleInit"/> subclass is built in the WorkItem and gets AddServices and Load.
    /// An assembly is loaded only once.
    /// </summary>
    public class ModuleLoaderService : IModuleLoaderService
    {
        private readonly List<Assembly> _loaded = new List<Assembly>();

        /// <summary>
        /// The assemblies loaded so far.
        /// </summary>
        public IList<Assembly> LoadedModules
        {
            get { return _loaded.AsReadOnly(); }
        }

        /// <summary>
        /// Loads the modules in the given order.
        /// </summary>
        public void Load(WorkItem workItem, params IModuleInfo[] modules)
        {
            if (workItem == null)
            {
                throw new ArgumentNullException("workItem");
            }
            foreach (IModuleInfo module in modules)
            {
                string path = module.AssemblyFile;
                if (!Path.IsPathRooted(path))
                {
                    path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path);
                }
                Load(workItem, Assembly.LoadFrom(path));
            }
        }

        /// <summary>
        /// Loads a module assembly that is already at hand.
        /// </summary>
        public void Load(WorkItem workItem, Assembly assembly)
        {
            if (_loaded.Contains(assembly))
            {
                return;
            }
            _loaded.Add(assembly);

            Type[] types = assembly.GetTypes();
            List<Type> buildNow = new List<Type>();
            foreach (Type type in types)
            {
                if (!type.IsClass || type.IsAbstract)
                {
                    continue;
                }
                foreach (ServiceAttribute service in type.GetCustomAttributes(typeof(ServiceAttribute), false))
                {
                    Type registerAs = service.RegisterAs ?? type;
                    workItem.Services.AddOnDemand(type, registerAs);
                    if (!service.AddOnDemand)
                    {
                        buildNow.Add(registerAs);
                    }
                }
            }
            foreach (Type registerAs in buildNow)
            {
                workItem.Services.Get(registerAs, true);
            }

            foreach (Type type in types)
            {
                if (type.IsClass && !type.IsAbstract && type.IsPublic && typeof(ModuleInit).IsAssignableFrom(type))
                {
                    ModuleInit moduleInit = (ModuleInit)workItem.Items.AddNew(type);
                    moduleInit.AddServices();
                    moduleInit.Load();
                }
            }
        }
    }
}

namespace Microsoft.Practices.CompositeUI.Utility
{
    /// <summary>
    /// Argument checks.
    /// </summary>
    public static class Guard
    {
        /// <summary>
        /// Throws <see cref="ArgumentNullException"/> when the value is null.
        /// </summary>
        public static void ArgumentNotNull(object argumentValue, string argumentName)
        {
            if (argumentValue == null)
            {
                throw new ArgumentNullException(argumentName);
            }
        }
    }
}
