/*
 * Holds the program's four model parts (library, configuration, device memory, database) and the
 * current user, and re-raises each part's OnItemChanged through its own NotifyItemChanged, so
 * listeners can watch a single object. The constructor fills every slot from DefaultItemFactory
 * and then subscribes to the parts. The Library and Configuration setters move that subscription
 * to a newly assigned object and raise the matching file-changed event. The protected load and
 * save helpers build a reader or writer from a fresh factory. On success they record the file name
 * in SRMUserSettings and save those settings.
 */
using System;

using Jalvanor.SRM3006.ObjectModel.Persistency;
using Jalvanor.SRM3006.ObjectModel.Common;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous.Interfaces;
using Jalvanor.SRM3006.ObjectModel.DefaultItems;

namespace Jalvanor.SRM3006.ObjectModel.PM 
{
    /// <summary>
    /// The two delegate fields below are marked NonSerialized, so event listeners are not written
    /// out with the manager; after deserialization both are null until someone subscribes again.
    /// </summary>
    [Serializable]
    public class ProjectManager: ItemBase, Interfaces.IProjectManager
    {
        ILibrary _library;
        IConfiguration _configuration;
        IDeviceMemory _deviceMemory;
        IDatabase _database;
        ISRMUser _actualUser;

        /// <summary>
        /// This class only exposes these flags; their protected setters are the sole way to change
        /// them, and nothing shown here calls them.
        /// </summary>
        bool _libraryIsDirty;
        bool _configurationIsDirty;

        public bool LibraryIsDirty
        {
            get { return this._libraryIsDirty; }
            protected set { this._libraryIsDirty = value; }
        }
        public bool ConfigurationIsDirty
        {
            get { return this._configurationIsDirty; }
            protected set { this._configurationIsDirty = value; }
        }

        /// <summary>
        /// These are the backing stores for the ConfigurationFileChanged and LibraryFileChanged
        /// events declared with custom add and remove accessors at the end of the class.
        /// </summary>
        [NonSerialized()]
        EventHandler ConfigurationFileChangedEvent;
        [NonSerialized()]
        EventHandler LibraryFileChangedEvent;

        public ProjectManager()
        {
            DefaultItemFactory factory = new DefaultItemFactory();

            this._library = factory.DefaultLibrary();
            this._configuration = factory.DefaultConfiguration();
            this._deviceMemory = factory.DefaultDevMemory();
            this._database = factory.DefaultDatabase();            
            // The user starts as a NormalUser until ChangeUser replaces it.
            this._actualUser = new NormalUser();

            // Child OnItemChanged handlers are attached here, against the default items; the
            // Library and Configuration setters move their handler to a newly assigned object.
            this.RegisterModelEvents(); 
        
        }
              
        /// <summary>
        /// Goes through the properties, so it subscribes to whatever objects are current; calling
        /// it a second time would add each handler again, and every change would then be forwarded
        /// twice.
        /// </summary>
        private void RegisterModelEvents()
        {
            this.Library.OnItemChanged += new ItemChangedEventHandler(Library_OnItemChanged);
            this.Configuration.OnItemChanged += new ItemChangedEventHandler(Configuration_OnItemChanged);
            this.DeviceMemory.OnItemChanged += new ItemChangedEventHandler(DeviceMemory_OnItemChanged);
            this.Database.OnItemChanged += new ItemChangedEventHandler(Database_OnItemChanged);
        }
              
        /// <summary>
        /// All four forwarders pass the child's args unchanged but substitute this manager as the
        /// sender.
        /// </summary>
        private void Database_OnItemChanged(Object obj, ItemEventArgs args)
        {
            NotifyItemChanged(this, args);
        }

        private void DeviceMemory_OnItemChanged(Object obj, ItemEventArgs args)
        {
            NotifyItemChanged(this, args);
        }
               
        private void Configuration_OnItemChanged(Object obj, ItemEventArgs args)
        {
            NotifyItemChanged(this, args);
        }

        private void Library_OnItemChanged(Object obj, ItemEventArgs args)
        {
            NotifyItemChanged(this, args);
        }
        #region IProjectManager Members

        public ILibrary Library
        {
            set
            {
                // Assigning the object already held returns early. This way the handler is not
                // added a second time and no file-changed event fires for a no-op.
                if (value == _library)
                    return;

                // Removing with a freshly built delegate still works, because delegates compare
                // equal when their target and method match.
                if (this._library != null)
                    this._library.OnItemChanged -= new ItemChangedEventHandler(Library_OnItemChanged);
                this._library = value;
                if (this._library != null)
                    this._library.OnItemChanged += new ItemChangedEventHandler(Library_OnItemChanged);
                // Fires after the new library is wired up, so a listener that reads Library sees
                // the new object; it also fires when the library is set to null.
                if (LibraryFileChangedEvent != null)
                    LibraryFileChangedEvent(this, new EventArgs());
            }
            get
            {
                return this._library;
            }
        }
        
        public IConfiguration Configuration
        {
            set 
            {
                if (value == _configuration)
                    return;

                if (this._configuration != null)
                    this._configuration.OnItemChanged -= new ItemChangedEventHandler(Configuration_OnItemChanged);
                this._configuration = value;
                if (this._configuration != null)
                    this._configuration.OnItemChanged += new ItemChangedEventHandler(Configuration_OnItemChanged);
                if(ConfigurationFileChangedEvent!=null)
                    ConfigurationFileChangedEvent(this,new EventArgs());
            }
            get
            {
                return this._configuration;
            }
        }
        
        public IDeviceMemory DeviceMemory
        {
            get 
            { return this._deviceMemory; }
            set
            { this._deviceMemory = value; }
        }
        
        public IDatabase Database
        {
            get
            { return this._database; }
            set 
            { this._database = value; }
        }
        
        /// <summary>
        /// The setter is internal, so outside the assembly ChangeUser is the way to switch users.
        /// </summary>
        public ISRMUser ActualUser
        {
            internal set { this._actualUser = value; }
            get { return this._actualUser; }
        }
        protected Boolean SaveLibrary(String filename)
        {
            DefaultItemFactory factory = new DefaultItemFactory();
            LibraryWriter writer = factory.CreateLibraryWriter();

            // A false result returns before the settings are touched, so LastUsedLibrary keeps
            // naming the previous file after a failed save.
            Boolean success = writer.Save(filename, Library);

            if (!success) return false;

            // update the user settings file silently
            SRMUserSettings.Instance.LastUsedLibrary = filename;
            SRMUserSettings.Instance.SaveSettings();

            return success;
        }

        protected Boolean SaveConfiguration(String filename)
        {
            DefaultItemFactory factory = new DefaultItemFactory();
            ConfigurationWriter writer = factory.CreateConfigurationWriter();

            Boolean success= writer.Save(filename, Configuration);            

            if (!success) return false;

            // update the user settings file silently
            SRMUserSettings.Instance.LastUsedConfiguration = filename;
            SRMUserSettings.Instance.SaveSettings();

            return success;
        }

        /// <summary>
        /// Only asks a new writer whether the file can be written; no settings or state change.
        /// </summary>
        protected Boolean IsConfigurationWritable(string filename)
        {
            DefaultItemFactory factory = new DefaultItemFactory();
            ConfigurationWriter writer = factory.CreateConfigurationWriter();
            return writer.IsWritingPossible(filename);
        }
        protected Boolean IsLibraryWritable(string filename)
        {
            DefaultItemFactory factory = new DefaultItemFactory();
            LibraryWriter writer = factory.CreateLibraryWriter();
            return writer.IsWritingPossible(filename);
        }
        /// <summary>
        /// A null result from the reader means failure. In that case the current library and its
        /// event subscription stay in place.
        /// </summary>
        protected virtual Boolean LoadLibrary(String filename)
        {
            DefaultItemFactory factory = new DefaultItemFactory();
            LibraryReader reader = factory.CreateLibraryReader();
            ILibrary library = reader.Open(filename);

            if (library == null) return false;

            // Assigns through the property rather than the field. This moves the change
            // subscription and raises LibraryFileChanged before the settings are saved.
            this.Library = library;

            // update the user settings file silently
            SRMUserSettings.Instance.LastUsedLibrary = filename;
            SRMUserSettings.Instance.SaveSettings();

            return true;
        }
        protected virtual Boolean LoadConfiguration(String filename)
        {
            DefaultItemFactory factory = new DefaultItemFactory();
            ConfigurationReader reader = factory.CreateConfigurationReader();
            IConfiguration config = reader.Open(filename);

            if (config == null) return false;

            // As with the library, the property setter rewires the change handler and raises
            // ConfigurationFileChanged.
            this.Configuration = config;

            // update the user settings file silently
            SRMUserSettings.Instance.LastUsedConfiguration = filename;
            SRMUserSettings.Instance.SaveSettings();

            return true;
        }
        /// <summary>
        /// Replaces the current user with whatever UserFactory returns for this password, then
        /// returns that same object.
        /// </summary>
        public ISRMUser ChangeUser(String password)
        {
            ActualUser = UserFactory.GetUser(password);

            return ActualUser;
        }

        #endregion

        #region IProjectManager Members

        public event EventHandler ConfigurationFileChanged
        {
            // Locks on this instance so that concurrent subscribe and unsubscribe calls do not
            // lose each other's updates to the shared delegate field.
            add { lock (this) { this.ConfigurationFileChangedEvent += value; } }
            remove { lock (this) { this.ConfigurationFileChangedEvent -= value; } }
        }

        public event EventHandler LibraryFileChanged
        {
            add { lock (this) { this.LibraryFileChangedEvent += value; } }
            remove { lock (this) { this.LibraryFileChangedEvent -= value; } }
        }

        #endregion
    }
}
