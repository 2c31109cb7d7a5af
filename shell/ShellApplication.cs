using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Alritra.Logging;
using Jalvanor.SRM3006.Infrastructure.Interface;
using Jalvanor.SRM3006.Infrastructure.Interface.Services;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.Configuration;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.CompositeUI.Services;

namespace Jalvanor.SRM3006.Shell
{
    /// <summary>
    /// Builds the application: the root WorkItem with the services, the shell form with its
    /// workspace and toolbar sites, and the modules. A service or module that fails is logged and
    /// named in the status bar; the shell keeps running without it.
    /// </summary>
    internal class ShellApplication
    {
        #region Constants

        /// <summary>
        /// The assembly with the services (project manager, communication manager, user
        /// authentication).
        /// </summary>
        private const string InfrastructureLibraryFile = "Jalvanor.SRM3006.Infrastructure.Library.dll";

        /// <summary>
        /// The modules in the order they are loaded, each with the name the shell passes with
        /// "OnExtendMenu".
        /// </summary>
        private static readonly string[,] Modules = new string[,]
        {
            { "Jalvanor.SRM3006.Configuration.dll", "Configuration" },
            { "Jalvanor.SRM3006.Extras.dll", "Extras" },
            { "Jalvanor.SRM3006.AddOns.dll", "AddOns" }
        };

        private const string LayoutWorkspace = "LayoutWorkspace";
        private const string OnExtendMenu = "OnExtendMenu";
        private const string ShowConfiguration = "ShowConfiguration";

        #endregion

        #region Fields

        private WorkItem _rootWorkItem;
        private ShellForm _shell;
        private Assembly _infrastructureLibrary;
        private readonly List<string> _failures = new List<string>();

        #endregion

        #region Methods

        /// <summary>
        /// Builds everything, shows the shell form until it is closed and ends the root WorkItem.
        /// </summary>
        public void Run()
        {
            Build();
            Logger.WriteGeneral("Shell started.");
            Application.Run(_shell);
            _rootWorkItem.Terminate();
        }

        /// <summary>
        /// Builds the root WorkItem with the services, the shell form and the modules, and runs
        /// the root WorkItem; the form is not shown yet.
        /// </summary>
        internal void Build()
        {
            _rootWorkItem = new WorkItem();
            _rootWorkItem.InitializeRootWorkItem();

            AddServices();
            CreateShell();
            LoadModules();
            ExtendMenu();
            SelectConfiguration();
            _shell.ShowLoadFailures(_failures, Logger.LogFile);

            _rootWorkItem.Run();
        }

        /// <summary>
        /// The root WorkItem.
        /// </summary>
        internal WorkItem RootWorkItem
        {
            get { return _rootWorkItem; }
        }

        /// <summary>
        /// The shell form.
        /// </summary>
        internal ShellForm Shell
        {
            get { return _shell; }
        }

        /// <summary>
        /// Registers the services. The project manager comes first: it loads the user settings and
        /// sets the current directory, which the communication manager reads when it is built.
        /// The services are the classes of the infrastructure library that carry the [Service]
        /// attribute for the interface (the user authentication service is internal there); the
        /// import service is one of them.
        /// </summary>
        private void AddServices()
        {
            try
            {
                _infrastructureLibrary = Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, InfrastructureLibraryFile));
            }
            catch (Exception ex)
            {
                ReportFailure(InfrastructureLibraryFile, ex);
            }

            if (_infrastructureLibrary != null)
            {
                AddService(typeof(IProjectManagerService));
                AddService(typeof(ICommunicationManagerService));
                AddService(typeof(IJalvanorUserAuthenticationService));
                AddService(typeof(IImportService));
            }

            _rootWorkItem.Services.AddNew<ShellAuthenticationService, IAuthenticationService>();
            _rootWorkItem.Services.AddNew<ModuleLoaderService, IModuleLoaderService>();
        }

        /// <summary>
        /// Builds the class of the infrastructure library that is marked as the service and adds
        /// it to the root WorkItem.
        /// </summary>
        private void AddService(Type registerAs)
        {
            Type serviceType = FindServiceClass(_infrastructureLibrary, registerAs);
            if (serviceType == null)
            {
                ReportFailure(registerAs.Name, "no class in " + InfrastructureLibraryFile + " is marked as this service.");
                return;
            }
            try
            {
                _rootWorkItem.Services.AddNew(serviceType, registerAs);
                Logger.WriteGeneral("Service " + serviceType.Name + " added.");
            }
            catch (Exception ex)
            {
                _rootWorkItem.Services.Remove(registerAs);
                ReportFailure(serviceType.Name, ex);
            }
        }

        /// <summary>
        /// The class of the assembly marked with [Service] for the interface, or null.
        /// </summary>
        private static Type FindServiceClass(Assembly assembly, Type registerAs)
        {
            Type[] types;
            try
            {
                types = assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException ex)
            {
                types = ex.Types;
            }

            foreach (Type type in types)
            {
                if (type == null || !type.IsClass || type.IsAbstract)
                {
                    continue;
                }
                foreach (ServiceAttribute service in type.GetCustomAttributes(typeof(ServiceAttribute), false))
                {
                    if (service.RegisterAs == registerAs)
                    {
                        return type;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Creates the shell form and hands its workspace and toolbar to the root WorkItem.
        /// </summary>
        private void CreateShell()
        {
            _shell = new ShellForm();
            _rootWorkItem.Workspaces.Add(_shell.LayoutWorkspace, LayoutWorkspace);
            _rootWorkItem.Items.Add(_shell);

            _rootWorkItem.UIExtensionSites.RegisterSite("MainToolbar", _shell.MainToolbar.Items);
            _rootWorkItem.UIExtensionSites.RegisterSite("MainToolbarNewItemX", _shell.NewItem.SubItems);
            _rootWorkItem.UIExtensionSites.RegisterSite("MainToolbarOpenItemX", _shell.OpenItem.SubItems);
            _rootWorkItem.UIExtensionSites.RegisterSite("MainToolbarSaveItemX", _shell.SaveItem.SubItems);
            _rootWorkItem.UIExtensionSites.RegisterSite("MainToolbarSaveAsItemX", _shell.SaveAsItem.SubItems);

            IProjectManagerService projectManager = _rootWorkItem.Services.Get<IProjectManagerService>();
            if (projectManager != null)
            {
                _shell.ShowProjectOf(projectManager);
            }
        }

        /// <summary>
        /// Loads the Configuration, Extras and AddOns modules in that order.
        /// </summary>
        private void LoadModules()
        {
            IModuleLoaderService loader = _rootWorkItem.Services.Get<IModuleLoaderService>(true);
            for (int i = 0; i < Modules.GetLength(0); i++)
            {
                string file = Modules[i, 0];
                string name = Modules[i, 1];
                int modulesBefore = _rootWorkItem.Items.FindByType<ModuleInit>().Count;
                try
                {
                    loader.Load(_rootWorkItem, new ModuleInfo(file));
                    if (_rootWorkItem.Items.FindByType<ModuleInit>().Count == modulesBefore)
                    {
                        ReportFailure(name, file + " holds no module class (ModuleInit).");
                    }
                    else
                    {
                        Logger.WriteGeneral("Module " + name + " loaded.");
                    }
                }
                catch (Exception ex)
                {
                    ReportFailure(name, ex);
                }
            }
        }

        /// <summary>
        /// Lets each module add its toolbar entries, then the shell adds its own at the end.
        /// </summary>
        private void ExtendMenu()
        {
            for (int i = 0; i < Modules.GetLength(0); i++)
            {
                string name = Modules[i, 1];
                try
                {
                    _rootWorkItem.EventTopics[OnExtendMenu].Fire(_shell, new EventArgs<string>(name), _rootWorkItem, PublicationScope.Global);
                }
                catch (Exception ex)
                {
                    ReportFailure(name, ex);
                }
            }
            _shell.AddShellItems();
        }

        /// <summary>
        /// Shows the Configuration area at the start, as its toolbar button does.
        /// </summary>
        private void SelectConfiguration()
        {
            foreach (KeyValuePair<string, WorkItem> child in _rootWorkItem.WorkItems)
            {
                if (child.Value.Commands.Contains(ShowConfiguration))
                {
                    try
                    {
                        child.Value.Commands[ShowConfiguration].Execute();
                    }
                    catch (Exception ex)
                    {
                        ReportFailure("Configuration", ex);
                    }
                    return;
                }
            }
            Logger.WriteGeneral("No module offers the command " + ShowConfiguration + ".");
        }

        /// <summary>
        /// Logs the failure with every exception inside it and remembers the part for the status
        /// bar.
        /// </summary>
        private void ReportFailure(string part, Exception ex)
        {
            Logger.WriteError("Shell: " + part + " failed: " + ex.Message);
            LogException(ex);
            Remember(part);
        }

        private void ReportFailure(string part, string reason)
        {
            Logger.WriteError("Shell: " + part + " failed: " + reason);
            Remember(part);
        }

        private void Remember(string part)
        {
            if (!_failures.Contains(part))
            {
                _failures.Add(part);
            }
        }

        private static void LogException(Exception ex)
        {
            Logger.WriteException(ex);
            EventTopicException topicException = ex as EventTopicException;
            if (topicException != null)
            {
                foreach (Exception inner in topicException.Exceptions)
                {
                    LogException(inner);
                }
            }
            ReflectionTypeLoadException loadException = ex as ReflectionTypeLoadException;
            if (loadException != null)
            {
                foreach (Exception inner in loadException.LoaderExceptions)
                {
                    Logger.WriteException(inner);
                }
            }
        }

        #endregion
    }
}
