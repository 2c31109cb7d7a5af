/*
 * Holds the eight item categories of a library or configuration (antennas, cables, external
 * devices, languages, measurement routines, service tables, setups and standards). Add, remove,
 * rename, lookup and clone requests are sent to the right category collection by testing the
 * item's interface type. Each collection is attached through its property setter, which sets its
 * Parent and subscribes to its events, so a change to any item marks the whole object dirty and is
 * passed on through NotifyItemChanged. Setups name their antenna, cable, service table and
 * standard, and measurement routines name their setups; GetLinkingItems follows these name links
 * backwards, and removing or renaming an item is refused while anything still links to it. The Try
 * methods report failure with false and LastError, and their throwing counterparts turn that into
 * an ArgumentException built from GetLastError().
 */
using System;
using System.Collections.Generic;

using Jalvanor.SRM3006.ObjectModel.Common;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryCable;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryCable.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryExternalDevice;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryExternalDevice.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryLanguage;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryLanguage.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryMeasurementRoutine;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryMeasurementRoutine.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryServiceTable;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryServiceTable.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategorySetup;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategorySetup.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryStandard;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryStandard.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;

namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig
{
    /// <summary>
    /// implementation of ILibraryBase
    /// </summary>
    [Serializable]
    public abstract class LibraryBase : ItemTryParseBase, ILibraryBase
    {
        #region Privates

        /// <summary>
        /// Instance of ILibraryBase
        /// </summary>
        IAntennaCollection _antennas;
        /// <summary>
        /// Each of these fields backs the property of the same category; they are written only
        /// inside the property setters, so the stored collection, its Parent link and its event
        /// subscriptions always change together.
        /// </summary>
        ICableCollection _cables;
        IExternalDeviceCollection _externalDevices;
        ILanguageCollection _languages;
        IMeasurementRoutineCollection _measurementRoutines;
        IServiceTableCollection _serviceTables;
        ISetupCollection _setups;
        IStandardCollection _standards;

        #endregion

        #region Construction

        /// <summary>
        /// Ctor
        /// </summary>
        public LibraryBase()
        {
            // Assigning through the properties rather than the fields gives each new collection
            // its Parent and its event handlers; on this first assignment every field is still
            // null, so the deregistration step in each setter returns at once.
            Antennas = new AntennaCollection();
            Cables = new CableCollection();
            ExternalDevices = new ExternalDeviceCollection();
            Languages = new LanguageCollection();
            MeasurementRoutines = new MeasurementRoutineCollection();
            ServiceTables = new ServiceTableCollection();
            Setups = new SetupCollection();
            Standards = new StandardCollection();
            // A new instance has no file name; Filename returns this empty string, not null, until
            // a caller sets it.
            _filename = string.Empty;
        }
        #endregion

        #region Implementations of ILibraryBase

        /// <summary>
        /// Antennas
        /// </summary>
        public IAntennaCollection Antennas
        {
            get { return _antennas; }
            set
            {
                // The order matters: the old collection is unhooked before the field is
                // overwritten, because once the field holds the new value nothing refers to the
                // old one any more, and it would keep marking this object dirty through its
                // still-attached handlers.
                DeregisterCollectionEvents<ILibraryBaseCategoryCollection<IAntenna>, IAntenna>(_antennas);
                _antennas = value;
                // The new collection is told its owner before its handlers are attached; the same
                // unhook, store, parent, hook sequence is repeated in every category setter below.
                value.Parent = this;
                RegisterCollectionEvents<ILibraryBaseCategoryCollection<IAntenna>, IAntenna>(_antennas);
            }
        }

        /// <summary>
        /// Cables
        /// </summary>
        public ICableCollection Cables
        {
            get { return _cables; }
            set 
            {
                // Same swap as for antennas, applied to the cable collection.
                DeregisterCollectionEvents<ILibraryBaseCategoryCollection<ICable>, ICable>(_cables);
                _cables = value;
                value.Parent = this;
                RegisterCollectionEvents<ILibraryBaseCategoryCollection<ICable>, ICable>(_cables);
            }
        }

        /// <summary>
        /// ExternalDevices
        /// </summary>
        public IExternalDeviceCollection ExternalDevices
        {
            get { return _externalDevices; }
            set 
            {
                // Same swap for the external device collection.
                DeregisterCollectionEvents<ILibraryBaseCategoryCollection<IExternalDevice>, IExternalDevice>(_externalDevices);
                _externalDevices = value;
                value.Parent = this;
                RegisterCollectionEvents<ILibraryBaseCategoryCollection<IExternalDevice>, IExternalDevice>(_externalDevices);
            }
        }

        /// <summary>
        /// Languages
        /// </summary>
        public ILanguageCollection Languages
        {
            get { return _languages; }
            set 
            {
                // Same swap for the language collection.
                DeregisterCollectionEvents<ILibraryBaseCategoryCollection<ILanguage>, ILanguage>(_languages);
                _languages = value;
                value.Parent = this;
                RegisterCollectionEvents<ILibraryBaseCategoryCollection<ILanguage>, ILanguage>(_languages);
            }
        }

        /// <summary>
        /// MeasurementRoutines
        /// </summary>
        public IMeasurementRoutineCollection MeasurementRoutines
        {
            get { return _measurementRoutines; }
            set 
            {
                // Same swap for measurement routines; these are the items GetLinkingItems searches
                // at its second level.
                DeregisterCollectionEvents<ILibraryBaseCategoryCollection<IMeasurementRoutine>, IMeasurementRoutine>(_measurementRoutines);
                _measurementRoutines = value;
                value.Parent = this;
                RegisterCollectionEvents<ILibraryBaseCategoryCollection<IMeasurementRoutine>, IMeasurementRoutine>(_measurementRoutines);
            }
        }

        /// <summary>
        /// ServiceTables
        /// </summary>
        public IServiceTableCollection ServiceTables
        {
            get { return _serviceTables; }
            set 
            {
                // Same swap for the service table collection.
                DeregisterCollectionEvents<ILibraryBaseCategoryCollection<IServiceTable>, IServiceTable>(_serviceTables);
                _serviceTables = value;
                value.Parent = this;
                RegisterCollectionEvents<ILibraryBaseCategoryCollection<IServiceTable>, IServiceTable>(_serviceTables);
            }
        }

        /// <summary>
        /// Setups
        /// </summary>
        public ISetupCollection Setups
        {
            get { return _setups; }
            set 
            {
                // Same swap for setups, the category through which every name link in this class
                // passes.
                DeregisterCollectionEvents<ILibraryBaseCategoryCollection<ISetup>, ISetup>(_setups);
                _setups = value;
                value.Parent = this;
                RegisterCollectionEvents<ILibraryBaseCategoryCollection<ISetup>, ISetup>(_setups);
            }
        }

        /// <summary>
        /// Standards
        /// </summary>
        public IStandardCollection Standards
        {
            get { return _standards; }
            set 
            {
                // Same swap for the standard collection.
                DeregisterCollectionEvents<ILibraryBaseCategoryCollection<IStandard>, IStandard>(_standards);
                _standards = value;
                value.Parent = this;
                RegisterCollectionEvents<ILibraryBaseCategoryCollection<IStandard>, IStandard>(_standards);
            }
        }

        
        /// <summary>
        /// adds handlers for ILibraryBaseCategoryCollection to this
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="collection"></param>
        void RegisterCollectionEvents<T, U>(T collection)
            where T : ILibraryBaseCategoryCollection<U>
            where U : IItemBase
        {
            // A null collection is ignored, so a caller with nothing to attach needs no check of
            // its own.
            if (collection == null)
            {
                return;
            }
            // The generic handler methods are bound by method-group conversion, with U inferred
            // from each event's delegate type, so one handler method serves all eight categories.
            collection.OnItemChanged += collection_OnItemChanged;
            collection.OnItemCollectionAdd += collection_OnItemCollectionAdd;
            collection.OnItemCollectionClear += collection_OnItemCollectionClear;
            collection.OnItemCollectionRemove += collection_OnItemCollectionRemove;
        }

        /// <summary>
        /// removes handlers for ILibraryBaseCategoryCollection
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="collection"></param>
        void DeregisterCollectionEvents<T, U>(T collection)
            where T : ILibraryBaseCategoryCollection<U>
            where U : IItemBase
        {
            // On the first assignment from the constructor the old field is null and this guard
            // returns without touching any event.
            if (collection == null)
            {
                return;
            }
            // Each -= must name the same handler as the matching += in RegisterCollectionEvents; a
            // mismatch would leave the replaced collection still subscribed to this object.
            collection.OnItemChanged -= collection_OnItemChanged;
            collection.OnItemCollectionAdd -= collection_OnItemCollectionAdd;
            collection.OnItemCollectionClear -= collection_OnItemCollectionClear;
            collection.OnItemCollectionRemove -= collection_OnItemCollectionRemove;
        }

        /// <summary>
        /// handler
        /// </summary>
        /// <typeparam name="U"></typeparam>
        /// <param name="collection"></param>
        /// <param name="e"></param>
        void collection_OnItemCollectionRemove<U>(IItemBaseCollection<U> collection, ItemEventArgs e) where U : IItemBase
        {}

        /// <summary>
        /// handler
        /// </summary>
        /// <typeparam name="U"></typeparam>
        /// <param name="collection"></param>
        /// <param name="e"></param>
        void collection_OnItemCollectionClear<U>(IItemBaseCollection<U> collection, EventArgs e) where U : IItemBase
        {
        }

        /// <summary>
        /// handler
        /// </summary>
        /// <typeparam name="U"></typeparam>
        /// <param name="collection"></param>
        /// <param name="e"></param>
        void collection_OnItemCollectionAdd<U>(IItemBaseCollection<U> collection, ItemEventArgs e) where U : IItemBase
        {
        }


        /// <summary>
        /// handler
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="args"></param>
        protected virtual void collection_OnItemChanged(object obj, ItemEventArgs args)
        {
            // IsDirty raises IsDirtyChanged only on the step from false to true, so the first item
            // change after a reset raises it and later changes raise nothing more until
            // ResetDirtyFlag is called.
            IsDirty = true;
            // The change is passed on with this object as sender and the original arguments, so
            // listeners of this object hear about changes in any of the eight categories.
            NotifyItemChanged(this, args);
        }




        /// <summary>
        /// property IsConfigItemFrameOk
        /// </summary>
        public bool IsConfigItemFrameOk
        {
            // A plain flag with no logic in this class; its backing field is marked NonSerialized,
            // so after deserialization it reads false whatever it held when the object was saved.
            get { return _isConfigItemFrameOk; }
            set
            {
                _isConfigItemFrameOk = value;
            }
        }


        #endregion



        /// <summary>
        /// removes a object from library or configuration
        /// </summary>
        /// <param name="item"></param>
        public void RemoveItem(IItemBase item)
        {
            // Throwing wrapper: the exception message is whatever TryRemoveItem left in LastError,
            // read back through GetLastError.
            if (!TryRemoveItem(item))
            {
                throw new ArgumentException(GetLastError());
            }
        }

        /// <summary>
        /// implemetation of TryRemoveItem
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public bool TryRemoveItem(IItemBase item)
        {

            // The linking check comes first and covers any item that has a long name, whatever its
            // category; an item still referenced by name from elsewhere is refused before any
            // collection is touched.
            IItemLongNameBase longNameItem = item as IItemLongNameBase;
            if (longNameItem != null)
            {
                // Example: removing an antenna used by setup S1, where S1 belongs to routine R,
                // finds [S1, R]; Count is 2, so the localized refusal text is stored and nothing
                // is removed.
                if (GetLinkingItems(longNameItem).Count > 0)
                {
                    LastError =  LanguagePicker.Instance.GetValueForID("ID_NoRemoveBecauseOfLinking");
                    return false;
                }
            }

            // The type tests run in a fixed order and the first interface the item implements
            // decides the collection; a null item matches none of them and ends in the generic
            // error below.
            IAntenna antenna = item as IAntenna;
            if (antenna != null)
            {
                return RemoveAntenna(antenna);
            }
            ICable cable = item as ICable;
            if (cable != null)
            {
                return RemoveCable(cable);
            }

            IExternalDevice externalDevice = item as IExternalDevice;
            if (externalDevice != null)
            {
                return RemoveExternalDevice(externalDevice);
            }

            ILanguage lang = item as ILanguage;
            if (lang != null)
            {
                return RemoveLanguage(lang);
            }
            IMeasurementRoutine measRoutine = item as IMeasurementRoutine;
            if (measRoutine != null)
            {
                return RemoveMeasurementRoutine(measRoutine);
            }
            IServiceTable table = item as IServiceTable;
            if (table != null)
            {
                return RemoveServiceTable(table);
            }
            ISetup setup = item as ISetup;
            if (setup != null)
            {
                return RemoveSetup(setup);
            }
            IStandard stand = item as IStandard;
            if (stand != null)
            {
                return RemoveStandard(stand);
            }

            // Reached for null or for a type without a branch above; the text is a fixed string,
            // not looked up through LanguagePicker like the linking error.
            LastError = "Itemtype not (yet) implemented to Remove";
            return false;
        }

        /// <summary>
        /// removes a standard
        /// </summary>
        /// <param name="stand"></param>
        /// <returns></returns>
        bool RemoveStandard(IStandard stand)
        {
            // Every Remove helper follows this pattern: reject null, reach the category collection
            // through its internal interface, and report false without setting LastError if that
            // cast fails.
            if (stand == null)
            {
                return false;
            }
            IStandardCollectionInternal internalStands = Standards as IStandardCollectionInternal;
            if (internalStands == null)
            {
                return false;
            }
            // The result is true once RemoveItem has been called; whether the standard was
            // actually present is left to the collection.
            internalStands.RemoveItem(stand);
            return true;
        }

        /// <summary>
        /// removes a setup
        /// </summary>
        /// <param name="setup"></param>
        /// <returns></returns>
        bool RemoveSetup(ISetup setup)
        {
            if (setup == null)
            {
                return false;
            }
            // Setups are removed through their internal interface; TryRemoveItem has already
            // refused any setup that a measurement routine still contains.
            ISetupCollectionInternal internalSetups = Setups as ISetupCollectionInternal;
            if (internalSetups == null)
            {
                return false;
            }
            internalSetups.RemoveItem(setup);
            return true;
        }

        /// <summary>
        /// removes a  serivcetable
        /// </summary>
        /// <param name="table"></param>
        /// <returns></returns>
        bool RemoveServiceTable(IServiceTable table)
        {
            if (table == null)
            {
                return false;
            }
            // Same pattern for service tables; a table named by any setup has already been refused
            // by the linking check.
            IServiceTableCollectionInternal internalTables = ServiceTables as IServiceTableCollectionInternal;
            if (internalTables == null)
            {
                return false;
            }
            internalTables.RemoveItem(table);
            return true;
        }

        /// <summary>
        /// removes a MeasurementRoutines
        /// </summary>
        /// <param name="routine"></param>
        /// <returns></returns>
        bool RemoveMeasurementRoutine(IMeasurementRoutine routine)
        {
            if (routine == null)
            {
                return false;
            }
            // Same pattern for measurement routines; nothing in this class links to a routine, so
            // the linking check never blocks one.
            IMeasurementRoutineCollectionInternal internalRoutines = MeasurementRoutines as IMeasurementRoutineCollectionInternal;
            if (internalRoutines == null)
            {
                return false;
            }
            internalRoutines.RemoveItem(routine);
            return true;
        }

        /// <summary>
        /// removes a language
        /// </summary>
        /// <param name="lang"></param>
        /// <returns></returns>
        bool RemoveLanguage(ILanguage lang)
        {
            if (lang == null)
            {
                return false;
            }
            // Same pattern for languages; the true result again only reflects that RemoveItem was
            // reached.
            ILanguageCollectionInternal internalLanguages = Languages as ILanguageCollectionInternal;
            if (internalLanguages == null)
            {
                return false;
            }
            internalLanguages.RemoveItem(lang);
            return true;
        }

        /// <summary>
        /// removes a cable
        /// </summary>
        /// <param name="cable"></param>
        /// <returns></returns>
        bool RemoveCable(ICable cable)
        {
            if (cable == null)
            {
                return false;
            }
            // Same pattern for cables, reached only after the linking check found no setup using
            // the cable.
            ICableCollectionInternal internalCables = Cables as ICableCollectionInternal;
            if (internalCables == null)
            {
                return false;
            }
            internalCables.RemoveItem(cable);
            return true;
        }

        /// <summary>
        /// removes a externaldevice
        /// </summary>
        /// <param name="externalDevice"></param>
        /// <returns></returns>
        bool RemoveExternalDevice(IExternalDevice externalDevice)
        {
            if (externalDevice == null)
            {
                return false;
            }
            // Same pattern for external devices, through their internal collection interface.
            IExternalDeviceCollectionInternal internalExternalDevices = ExternalDevices as IExternalDeviceCollectionInternal;
            if (internalExternalDevices == null)
            {
                return false;
            }
            internalExternalDevices.RemoveItem(externalDevice);
            return true;
        }



        /// <summary>
        /// removes a antenna
        /// </summary>
        /// <param name="antenna"></param>
        /// <returns></returns>
        bool RemoveAntenna(IAntenna antenna)
        {
            if (antenna == null)
            {
                return false;
            }
            // Same pattern for antennas, reached only after the linking check found no setup using
            // the antenna.
            IAntennaCollectionInternal internalAntennas = Antennas as IAntennaCollectionInternal;
            if (internalAntennas == null)
            {
                return false;
            }
            internalAntennas.RemoveItem(antenna);
            return true;
        }

        /// <summary>
        /// returns all items that has link to item / from item to item
        /// </summary>
        /// <param name="item">queried object</param>
        /// <returns></returns>
        public List<IItemBase> GetLinkedItems(IItemLongNameBase item)
        {
            // A fresh list is built on every call, so the caller owns the result and may change it
            // freely.
            List<IItemBase> linkedItems = new List<IItemBase>();

            // Only setups and measurement routines hold outgoing name links; any other item type,
            // and null, yields the empty list.
            ISetup setup = item as ISetup;
            if (setup != null)
            {
                GetLinkedItemsOfSetup(setup, linkedItems);
                return linkedItems;
            }
            IMeasurementRoutine routine = item as IMeasurementRoutine;
            if (routine != null)
            {
                return GetLinkedItemsOfMeasurementRoutine(linkedItems, routine);
            }

            return linkedItems;
        }

        /// <summary>
        /// handler to get the links of measrurement routine
        /// </summary>
        /// <param name="linkedItems"></param>
        /// <param name="routine"></param>
        /// <returns></returns>
        List<IItemBase> GetLinkedItemsOfMeasurementRoutine(List<IItemBase> linkedItems, IMeasurementRoutine routine)
        {
            // setup
            foreach (ISetupSequenceEntry entry in routine.SetupSequences)
            {
                // Each sequence entry names a setup; a name with no match (a negative index) is
                // skipped, and a setup named by several entries is added once per entry. Example:
                // entries S1, S2, S1 with S2 missing give [S1, S1].
                int setupIndex = Setups.CollectionContainsLongname(entry.SetupName);
                if (setupIndex >= 0)
                {
                    linkedItems.Add(Setups[setupIndex]);
                }
            }
            return linkedItems;
        }

        /// <summary>
        /// handler to get the links of setup
        /// </summary>
        /// <param name="setup"></param>
        /// <param name="linkedItems"></param>
        void GetLinkedItemsOfSetup(ISetup setup, List<IItemBase> linkedItems)
        {
            bool linkToAntennaIsCorrect;
            // Each lookup returns the index of the named item in its category, or a negative value
            // when no item carries that name.
            int antennaIndex = GetLinkedAntennaIndex(setup, out linkToAntennaIsCorrect);

            bool linkToCableIsCorrect;
            int cableIndex = GetLinkedCableIndex(setup, out linkToCableIsCorrect);

            bool linkToServiceTableIsCorrect;
            int servicetableIndex = GetLinkedServiceTableIndex(setup, out linkToServiceTableIsCorrect);

            bool linkToStandardIsCorrect;
            int standardIndex = GetLinkedStandardIndex(setup, out linkToStandardIsCorrect);

            // A Jalvanor antenna in the setup is not counted as a library link, even if a library
            // antenna has the same long name.
            if (antennaIndex >= 0 && ! setup.IsJalvanorAntenna)
            {
                // The index is used straight into Antennas, so it must come from the same
                // collection that is read here; the same holds for the three lookups below.
                linkedItems.Add(Antennas[antennaIndex]);
            }
            // The same Jalvanor exclusion applies to cables. Service tables and standards have no
            // such exception.
            if (cableIndex >= 0 && ! setup.IsJalvanorCable)
            {
                linkedItems.Add(Cables[cableIndex]);
            }
            if (servicetableIndex >= 0)
            {
                linkedItems.Add(ServiceTables[servicetableIndex]);
            }
            if (standardIndex >= 0)
            {
                linkedItems.Add(Standards[standardIndex]);
            }
        }

        /// <summary>
        /// private method
        /// </summary>
        private int GetLinkedAntennaIndex(ISetup setup, out bool linkToAntennaIsCorrect)
        {
            // Worked cases: name A1 at index 3 and not Jalvanor returns 3 with the flag true; A1
            // at index 3 but marked Jalvanor returns 3 with the flag false; A1 absent and marked
            // Jalvanor returns the negative index with the flag true.
            int antennaIndex = Antennas.CollectionContainsLongname(setup.AntennaName);
            linkToAntennaIsCorrect = false;
            // The link counts as consistent in three cases: no antenna is named, the name is found
            // and it is not a Jalvanor antenna, or the name is not found and it is a Jalvanor
            // antenna. Every other combination leaves the flag false.
            if (string.IsNullOrEmpty(setup.AntennaName))
            {
                // The empty-name case is tested first; later tests may also set the flag, but none
                // of them ever clears it, so the order of the three tests does not change the
                // result.
                linkToAntennaIsCorrect = true;
            }
            if (antennaIndex >= 0 && !setup.IsJalvanorAntenna)
            {
                linkToAntennaIsCorrect = true;
            }
            if (antennaIndex < 0 && setup.IsJalvanorAntenna)
            {
                linkToAntennaIsCorrect = true;
            }
            return antennaIndex;
        }

        /// <summary>
        /// private method
        /// </summary>
        private int GetLinkedCableIndex(ISetup setup, out bool linkToCableIsCorrect)
        {
            // The cable rules mirror the antenna rules. The link is consistent when no cable is
            // named, when a library cable is found for a non-Jalvanor cable, or when no library
            // cable is found for a Jalvanor cable.
            int cableIndex = Cables.CollectionContainsLongname(setup.CableName);
            // The flag starts false and each matching rule can only raise it. Example: CableName
            // C7 absent from Cables and not marked Jalvanor matches no rule, so the flag stays
            // false and the negative index is returned.
            linkToCableIsCorrect = false;
            if (string.IsNullOrEmpty(setup.CableName))
            {
                linkToCableIsCorrect = true;
            }
            if (cableIndex >= 0 && !setup.IsJalvanorCable)
            {
                linkToCableIsCorrect = true;
            }
            if (cableIndex < 0 && setup.IsJalvanorCable)
            {
                linkToCableIsCorrect = true;
            }
            return cableIndex;
        }

        /// <summary>
        /// private method
        /// </summary>
        private int GetLinkedServiceTableIndex(ISetup setup, out bool linkToServiceTableIsCorrect)
        {
            // A service table link is consistent when no name is set or when the name exists in
            // ServiceTables. There is no Jalvanor variant for this category.
            int servicetableIndex = ServiceTables.CollectionContainsLongname(setup.ServiceTableName);
            // Example: ServiceTableName T1 found at index 0 gives the flag true and returns 0; T1
            // absent gives the flag false and a negative index.
            linkToServiceTableIsCorrect = false;
            if (string.IsNullOrEmpty(setup.ServiceTableName))
            {
                linkToServiceTableIsCorrect = true;
            }
            if (servicetableIndex >= 0)
            {
                linkToServiceTableIsCorrect = true;
            }
            return servicetableIndex;
        }

        /// <summary>
        /// private method
        /// </summary>
        private int GetLinkedStandardIndex(ISetup setup, out bool linkToStandardIsCorrect)
        {
            // Standards follow the service table rules: the link is consistent when the name is
            // empty or found. Example: StandardName X absent gives the flag false and a negative
            // index.
            int standardIndex = Standards.CollectionContainsLongname(setup.StandardName);
            linkToStandardIsCorrect = false;
            if (string.IsNullOrEmpty(setup.StandardName))
            {
                linkToStandardIsCorrect = true;
            }
            if (standardIndex >= 0)
            {
                linkToStandardIsCorrect = true;
            }
            return standardIndex;
        }

        /// <summary>
        /// returns all items that has link to item / from item to item
        /// </summary>
        /// <param name="item">queried object</param>
        /// <returns></returns>
        public List<IItemBase> GetLinkingItems(IItemLongNameBase item)
        {
            // The reverse of GetLinkedItems: collects the items that point at the given one; a
            // null item gives an empty list.
            List<IItemBase> linkingItems = new List<IItemBase>();

            if (item == null)
            {
                return linkingItems;
            }

            // Holds the setups whose measurement routines are checked next: every setup that
            // references the item, or just the item itself when it is a setup.
            List<ISetup> setups = new List<ISetup>();

            // A setup is not a linking item of itself, so in that case it is only used as the
            // starting point and not added to the result.
            if (! ((object)item is ISetup))
            {
                foreach (ISetup setup in Setups)
                {
                    // The setup's own Contains decides the link; a matching setup is recorded both
                    // as a result and as a starting point for the routine search.
                    if (setup.Contains(item))
                    {
                        setups.Add(setup);
                        linkingItems.Add(setup);
                    }
                }
            }
            else
            {
                setups.Add(item as ISetup);
            }
            // Second level: a routine links to the item if it contains any collected setup.
            // Example: antenna A used by setups S1 and S2, routine R containing S2 and routine Q
            // containing neither gives [S1, S2, R].
            foreach (IMeasurementRoutine meas in MeasurementRoutines)
            {
                foreach (ISetup setup in setups)
                {
                    if (meas.Contains(setup))
                    {
                        linkingItems.Add(meas);
                        // Leaving the inner loop after the first match adds each routine at most
                        // once, even when it contains several of the collected setups.
                        break;
                    }
                }
            }

            return linkingItems;
        }

        /// <summary>
        /// renames an item
        /// </summary>
        /// <param name="item"></param>
        /// <param name="longName"></param>
        public void RenameItem(IItemLongNameBase item, string longName)
        {
            // Throwing wrapper around TryRenameItem, using the error text it leaves in LastError.
            if (!TryRenameItem(item, longName))
            {
                throw new ArgumentException(GetLastError());
            }
        }

        /// <summary>
        /// implementation of interface TryRenameItem.
        /// </summary>
        public bool TryRenameItem(IItemLongNameBase item, string longName)
        {
            // A null item fails here without setting LastError, so RenameItem would throw with the
            // previous error text.
            if (item == null)
            {
                return false;
            }

            if (item != null)
            {
                // Setups and routines find their linked items by long name, so renaming a linked
                // item would leave those references pointing at a name that no longer exists; such
                // a rename is refused with a localized message.
                if (GetLinkingItems(item).Count > 0)
                {
                    LastError = LanguagePicker.Instance.GetValueForID("ID_NoRenameBecauseOfLinking");
                    return false;
                }
            }


            // Type dispatch as in TryRemoveItem; each helper lets the collection's own
            // TryRenameItem perform the rename and copies its error into LastError on failure.
            IAntenna antenna = item as IAntenna;
            if (antenna != null)
            {
                return RenameAntenna(antenna, longName);
            }
            ICable cable = item as ICable;
            if (cable != null)
            {
                return RenameCable(longName, cable);
            }
            IExternalDevice intern = item as IExternalDevice;
            if (intern != null)
            {
                return RenameExternalDevice(longName, intern);
            }
            IMeasurementRoutine meas = item as IMeasurementRoutine;
            if (meas != null)
            {
                return RenameMeasurementRoutine(longName, meas);
            }
            IServiceTable table = item as IServiceTable;
            if (table != null)
            {
                return RenameServiceTable(longName, table);
            }
            IStandard stand = item as IStandard;
            // Any item that is none of the types tested above, for example a setup or a language,
            // ends here with false and LastError unchanged.
            return stand != null && RenameStandard(longName, stand);
        }

        /// <summary>
        /// handler for renaming one standard
        /// </summary>
        /// <param name="longName">a new longname for the item</param>
        /// <param name="standard">trhe item to handle</param>
        /// <returns></returns>
        bool RenameStandard(string longName, IStandard standard)
        {
            if (standard == null)
            {
                return false;
            }
            // The collection's internal interface offers TryRenameItem; on failure its own error
            // text replaces LastError so RenameItem can throw with it.
            IItemLongNameBaseCollectionInternal<IStandard> internalCollection = Standards as IItemLongNameBaseCollectionInternal<IStandard>;
            if (internalCollection.TryRenameItem(standard, longName))
            {
                return true;
            }
            LastError = internalCollection.GetLastError();
           return false;
        }

        /// <summary>
        /// handler for renaming one service table
        /// </summary>
        /// <param name="longName">a new longname for the item</param>
        /// <param name="table">trhe item to handle</param>
        /// <returns></returns>
        bool RenameServiceTable(string longName, IServiceTable table)
        {
            if (table == null)
            {
                return false;
            }
            // Same rename pattern for service tables, through their internal long-name collection
            // interface.
            IItemLongNameBaseCollectionInternal<IServiceTable> internalCollection = ServiceTables as IItemLongNameBaseCollectionInternal<IServiceTable>;
            if (internalCollection.TryRenameItem(table, longName))
            {
                return true;
            }
            LastError = internalCollection.GetLastError();
            return false;
        }

        /// <summary>
        /// handler for renaming one measurement routine
        /// </summary>
        /// <param name="longName">a new longname for the item</param>
        /// <param name="routine">trhe item to handle</param>
        /// <returns></returns>
        bool RenameMeasurementRoutine(string longName, IMeasurementRoutine routine)
        {
            if (routine == null)
            {
                return false;
            }
            // Same rename pattern for measurement routines; no other item links to a routine, so
            // the earlier linking check never blocks this path.
            IItemLongNameBaseCollectionInternal<IMeasurementRoutine> internalCollection = MeasurementRoutines as IItemLongNameBaseCollectionInternal<IMeasurementRoutine>;
            if (internalCollection.TryRenameItem(routine, longName))
            {
                return true;
            }
            LastError = internalCollection.GetLastError();
            return false;
        }

        /// <summary>
        /// handler for renaming one cable
        /// </summary>
        /// <param name="longName">a new longname for the item</param>
        /// <param name="cable">trhe item to handle</param>
        /// <returns></returns>
        bool RenameCable(string longName, ICable cable)
        {
            if (cable == null)
            {
                return false;
            }
            // Same rename pattern for cables.
            IItemLongNameBaseCollectionInternal<ICable> internalCollection = Cables as IItemLongNameBaseCollectionInternal<ICable>;
            if (internalCollection.TryRenameItem(cable, longName))
            {
                return true;
            }
            LastError = internalCollection.GetLastError();
            return false;
        }

        /// <summary>
        /// handler for renaming one externaldevice
        /// </summary>
        /// <param name="longName">a new longname for the item</param>
        /// <param name="externalDevice">trhe item to handle</param>
        /// <returns></returns>
        bool RenameExternalDevice(string longName, IExternalDevice externalDevice)
        {
            if (externalDevice == null)
            {
                return false;
            }
            // Same rename pattern for external devices.
            IItemLongNameBaseCollectionInternal<IExternalDevice> internalCollection = ExternalDevices as IItemLongNameBaseCollectionInternal<IExternalDevice>;
            if (internalCollection.TryRenameItem(externalDevice, longName))
            {
                return true;
            }
            LastError = internalCollection.GetLastError();
            return false;
        }

        /// <summary>
        /// handler for renaming one antenna
        /// </summary>
        /// <param name="longName">a new longname for the item</param>
        /// <param name="antenna">trhe item to handle</param>
        /// <returns></returns>
        bool RenameAntenna(IAntenna antenna, string longName)
        {
            if (antenna == null)
            {
                return false;
            }
            // Same rename pattern for antennas; note that this helper takes the item first and the
            // name second, the reverse of the other rename helpers.
            IItemLongNameBaseCollectionInternal<IAntenna> internalCollection = Antennas as IItemLongNameBaseCollectionInternal<IAntenna>;
            if (internalCollection.TryRenameItem(antenna, longName))
            {
                return true;
            }
            LastError = internalCollection.GetLastError();
            return false;
        }


        #region privates

        /// <summary>
        /// instance of IsDirty
        /// </summary>
        bool _isDirty;

        /// <summary>
        /// filename of instance
        /// </summary>
        string _filename;

        #endregion

        /// <summary>
        /// property Filename
        /// </summary>
        public string Filename
        {
            // Stored exactly as given, with no check; null is accepted even though the constructor
            // starts it as an empty string.
            get { return _filename; }
            set { _filename = value; }
        }

        /// <summary>
        /// property IsDirty
        /// </summary>
        public bool IsDirty
        {
            get
            {
                return _isDirty;
            }
            // The setter is private, so within this class only an item change (true) and
            // ResetDirtyFlag (false) move the flag; the event fires only when the value actually
            // changes.
            private set
            {
                if (_isDirty != value)
                {
                    _isDirty = value;
                    // The null check skips raising when nobody is subscribed; subscribers receive
                    // this object and a new empty EventArgs.
                    if (IsDirtyChanged != null)
                    {
                        IsDirtyChanged(this, new EventArgs());
                    }
                }
            }
        }

        /// <summary>
        /// resets the Dirty Flag to false
        /// </summary>
        public void ResetDirtyFlag()
        {
            // Raises IsDirtyChanged only if the flag was true; calling it on a clean object does
            // nothing.
            IsDirty = false;
        }

        /// <summary>
        /// implements TryRemoveItems
        /// </summary>
        /// <param name="items"></param>
        /// <returns></returns>
        public bool TryRemoveItems(List<IItemBase> items)
        {
            // A null list fails without setting LastError.
            if (items == null)
            {
                return false;
            }
            // Removal runs over a copy, so the loop stays valid even if the passed list is changed
            // while items are removed.
            List<IItemBase> items2 = new List<IItemBase>(items);
            foreach (IItemBase item in items2)
            {
                // Stops at the first failure and keeps earlier removals. Order matters because
                // links are checked again for each item: [antenna A, setup S using A] refuses A at
                // once, while [S, A] removes both if no routine contains S.
                if (! TryRemoveItem(item))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// remove items
        /// </summary>
        /// <param name="items"></param>
        public void RemoveItems(List<IItemBase> items)
        {
            // Throwing wrapper; on failure the message is the error of the first item that could
            // not be removed.
            if (!TryRemoveItems(items))
            {
                throw new ArgumentException(GetLastError());
            }
        }

        /// <summary>
        /// adds an item
        /// </summary>
        /// <param name="item"></param>
        public void AddItem(IItemBase item)
        {
            // Throwing wrapper around TryAddItem, using the error text it leaves in LastError.
            if (!TryAddItem(item))
            {
                throw new ArgumentException(GetLastError());
            }
        }

        /// <summary>
        /// impl. of TryAddItem
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public bool TryAddItem(IItemBase item)
        {
            // Dispatch mirrors TryRemoveItem but without a linking check; whether an item is
            // accepted is decided by the category collection's TryAdd.
            IAntenna antenna = item as IAntenna;
            if (antenna != null)
            {
                return AddAntenna(antenna);
            }
            ICable cable = item as ICable;
            if (cable != null)
            {
                return AddCable(cable);
            }

            IExternalDevice externalDevice = item as IExternalDevice;
            if (externalDevice != null)
            {
                return AddExternalDevice(externalDevice);
            }

            ILanguage lang = item as ILanguage;
            if (lang != null)
            {
                return AddLanguage(lang);
            }
            IMeasurementRoutine measRoutine = item as IMeasurementRoutine;
            if (measRoutine != null)
            {
                return AddMeasurementRoutine(measRoutine);
            }
            IServiceTable table = item as IServiceTable;
            if (table != null)
            {
                return AddServiceTable(table);
            }
            ISetup setup = item as ISetup;
            if (setup != null)
            {
                return AddSetup(setup);
            }
            IStandard stand = item as IStandard;
            if (stand != null)
            {
                return AddStandard(stand);
            }
            // Reached for null or for a type without a branch above.
            LastError = "Itemtype not (yet) implemented to Remove";
            return false;

        }

        /// <summary>
        /// adds a standard
        /// </summary>
        /// <param name="stand"></param>
        /// <returns></returns>
        bool AddStandard(IStandard stand)
        {
            if (stand == null)
            {
                return false;
            }
            IStandardCollectionInternal internalCollection = Standards as IStandardCollectionInternal;
            if (internalCollection == null)
            {
                return false;
            }
            // The collection's TryAdd decides; its result is returned unchanged and LastError is
            // not touched here.
            return internalCollection.TryAdd(stand);
        }

        /// <summary>
        /// adds a setup
        /// </summary>
        /// <param name="setup"></param>
        /// <returns></returns>
        bool AddSetup(ISetup setup)
        {
            if (setup == null)
            {
                return false;
            }
            ISetupCollectionInternal internalCollection = Setups as ISetupCollectionInternal;
            if (internalCollection == null)
            {
                return false;
            }
            // Same add pattern for setups; a false result can come from the null check, the failed
            // cast or TryAdd itself.
            return internalCollection.TryAdd(setup);
        }

        /// <summary>
        /// adds a serivicetable
        /// </summary>
        /// <param name="table"></param>
        /// <returns></returns>
        bool AddServiceTable(IServiceTable table)
        {
            if (table == null)
            {
                return false;
            }
            IServiceTableCollectionInternal internalCollection = ServiceTables as IServiceTableCollectionInternal;
            if (internalCollection == null)
            {
                return false;
            }
            // Same add pattern for service tables.
            return internalCollection.TryAdd(table);
        }

        /// <summary>
        /// private method
        /// </summary>
        bool AddMeasurementRoutine(IMeasurementRoutine routine)
        {
            if (routine == null)
            {
                return false;
            }
            IMeasurementRoutineCollectionInternal internalCollection = MeasurementRoutines as IMeasurementRoutineCollectionInternal;
            if (internalCollection == null)
            {
                return false;
            }
            // Same add pattern for measurement routines.
            return internalCollection.TryAdd(routine);
        }

        /// <summary>
        /// adds a language
        /// </summary>
        /// <param name="lang"></param>
        /// <returns></returns>
        bool AddLanguage(ILanguage lang)
        {
            if (lang == null)
            {
                return false;
            }
            ILanguageCollectionInternal internalCollection = Languages as ILanguageCollectionInternal;
            if (internalCollection == null)
            {
                return false;
            }
            // Same add pattern for languages.
            return internalCollection.TryAdd(lang);
        }

        /// <summary>
        /// adds a cable
        /// </summary>
        /// <param name="cable"></param>
        /// <returns></returns>
        bool AddCable(ICable cable)
        {
            if (cable == null)
            {
                return false;
            }
            ICableCollectionInternal internalCollection = Cables as ICableCollectionInternal;
            if (internalCollection == null)
            {
                return false;
            }
            // Same add pattern for cables.
            return internalCollection.TryAdd(cable);
        }

        /// <summary>
        /// adds a externaldevice
        /// </summary>
        /// <param name="externalDevice"></param>
        /// <returns></returns>
        bool AddExternalDevice(IExternalDevice externalDevice)
        {
            if (externalDevice == null)
            {
                return false;
            }
            IExternalDeviceCollectionInternal internalCollection = ExternalDevices as IExternalDeviceCollectionInternal;
            if (internalCollection == null)
            {
                return false;
            }
            // Same add pattern for external devices.
            return internalCollection.TryAdd(externalDevice);
        }

        /// <summary>
        /// adds an antenna
        /// </summary>
        /// <param name="antenna"></param>
        /// <returns></returns>
        bool AddAntenna(IAntenna antenna)
        {
            if (antenna == null)
            {
                return false;
            }
            IAntennaCollectionInternal internalAntennas = Antennas as IAntennaCollectionInternal;
            if (internalAntennas == null)
            {
                return false;
            }
            // Same add pattern for antennas.
            return internalAntennas.TryAdd(antenna);
        }

        /// <summary>
        /// implements TryAddItems
        /// </summary>
        /// <param name="items"></param>
        /// <returns></returns>
        public bool TryAddItems(List<IItemBase> items)
        {
            // A null list fails without setting LastError.
            if (items == null)
            {
                return false;
            }

            foreach (IItemBase item in items)
            {
                // Stops at the first refused item and keeps earlier additions. Example: [a, b, c]
                // where b is refused adds a, leaves c out and returns false.
                if (! TryAddItem(item))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// adds an item
        /// </summary>
        /// <param name="items"></param>
        public void AddItems(List<IItemBase> items)
        {
            if (!TryAddItems(items))
            {
                // Throwing wrapper; a null list throws with whatever error text was already in
                // LastError.
                throw new ArgumentException(GetLastError());
            }
        }

        /// <summary>
        /// returns true if item with that instance is part of collection!!!
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public bool Contains(IItemBase item)
        {
            // Membership by instance: each branch asks the category collection for the IndexOf of
            // this item, not for its long name; the long-name overload below answers the name
            // question.
            if (item == null)
            {
                return false;
            }
            IAntenna antenna = item as IAntenna;
            if (antenna != null)
            {
                return CheckContainsAntenna(antenna);
            }
            ICable cable = item as ICable;
            if (cable != null)
            {
                return CheckContainsCable(cable);
            }

            IExternalDevice externalDevice = item as IExternalDevice;
            if (externalDevice != null)
            {
                return CheckContainsExternalDevice(externalDevice);
            }

            ILanguage lang = item as ILanguage;
            if (lang != null)
            {
                return CheckContainsLanguage(lang);
            }
            IMeasurementRoutine measRoutine = item as IMeasurementRoutine;
            if (measRoutine != null)
            {
                return CheckContainsMeasurementRoutine(measRoutine);
            }
            IServiceTable table = item as IServiceTable;
            if (table != null)
            {
                return CheckContainsServiceTable(table);
            }
            ISetup setup = item as ISetup;
            if (setup != null)
            {
                return CheckContainsSetup(setup);
            }
            IStandard stand = item as IStandard;
            if (stand != null)
            {
                return CheckContainsStandard(stand);
            }
            // Contains also sets LastError when the type has no branch; a null item returns
            // earlier without touching it.
            LastError = "Itemtype not (yet) implemented to Remove";
            return false;

        }

        /// <summary>
        /// returns true if item with that instance is part of collection
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        bool CheckContainsStandard(IStandard stand)
        {
            if (stand == null)
            {
                return false;
            }
            IStandardCollectionInternal internalStands = Standards as IStandardCollectionInternal;
            if (internalStands == null)
            {
                return false;
            }
            // IndexOf yields a negative value when the standard is not in the collection.
            if (internalStands.IndexOf(stand) >= 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// returns true if item with that instance is part of collection
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        bool CheckContainsSetup(ISetup setup)
        {
            if (setup == null)
            {
                return false;
            }
            ISetupCollectionInternal internalSetups = Setups as ISetupCollectionInternal;
            if (internalSetups == null)
            {
                return false;
            }
            // Same instance test against the setup collection.
            if (internalSetups.IndexOf(setup) >= 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// returns true if item with that instance is part of collection
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        bool CheckContainsServiceTable(IServiceTable table)
        {
            if (table == null)
            {
                return false;
            }
            IServiceTableCollectionInternal internalTables = ServiceTables as IServiceTableCollectionInternal;
            if (internalTables == null)
            {
                return false;
            }
            // Same instance test against the service table collection.
            if (internalTables.IndexOf(table) >= 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// private method
        /// </summary>
        bool CheckContainsMeasurementRoutine(IMeasurementRoutine routine)
        {
            if (routine == null)
            {
                return false;
            }
            IMeasurementRoutineCollectionInternal internalRoutines = MeasurementRoutines as IMeasurementRoutineCollectionInternal;
            if (internalRoutines == null)
            {
                return false;
            }
            // Same instance test against the measurement routine collection.
            if (internalRoutines.IndexOf(routine) >= 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// returns true if item with that instance is part of collection
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        bool CheckContainsLanguage(ILanguage lang)
        {
            if (lang == null)
            {
                return false;
            }
            ILanguageCollectionInternal internalLanguages = Languages as ILanguageCollectionInternal;
            if (internalLanguages == null)
            {
                return false;
            }
            // Same instance test against the language collection.
            if (internalLanguages.IndexOf(lang) >= 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// returns true if item with that instance is part of collection
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        bool CheckContainsCable(ICable cable)
        {
            if (cable == null)
            {
                return false;
            }
            ICableCollectionInternal internalCables = Cables as ICableCollectionInternal;
            if (internalCables == null)
            {
                return false;
            }
            // Same instance test against the cable collection.
            if (internalCables.IndexOf(cable) >= 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// returns true if item with that instance is part of collection
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        bool CheckContainsExternalDevice(IExternalDevice externalDevice)
        {
            if (externalDevice == null)
            {
                return false;
            }
            IExternalDeviceCollectionInternal internalExternalDevices = ExternalDevices as IExternalDeviceCollectionInternal;
            if (internalExternalDevices == null)
            {
                return false;
            }
            // Same instance test against the external device collection.
            if (internalExternalDevices.IndexOf(externalDevice) >= 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// returns true if item with that instance is part of collection
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        bool CheckContainsAntenna(IAntenna antenna)
        {
            if (antenna == null)
            {
                return false;
            }
            IAntennaCollectionInternal internalAntennas = Antennas as IAntennaCollectionInternal;
            if (internalAntennas == null)
            {
                return false;
            }
            // Same instance test against the antenna collection.
            if (internalAntennas.IndexOf(antenna) >= 0)
            {
                return true;
            }
            return false;
        }




        /// <summary>
        /// returns true if item with that longname is part of collection
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public bool Contains(IItemLongNameBase item)
        {
            // This overload is chosen when the argument's static type is IItemLongNameBase; it
            // matches by long name, so it reports true for an item from another library whose name
            // is already used here.
            if (item == null)
            {
                return false;
            }

            IAntenna antenna = item as IAntenna;
            if (antenna != null)
            {
                return CheckContainsAntennaLongname(item);
            }
            ICable cable = item as ICable;
            if (cable != null)
            {
                return CheckContainsCableLongname(item);
            }

            IExternalDevice externalDevice = item as IExternalDevice;
            if (externalDevice != null)
            {
                return CheckContainsExternalDeviceLongname(item);
            }

           
            IMeasurementRoutine measRoutine = item as IMeasurementRoutine;
            if (measRoutine != null)
            {
                return CheckContainsMeasurementRoutineLongname(item);
            }
            IServiceTable table = item as IServiceTable;
            if (table != null)
            {
                return CheckContainsServiceTableLongname(item);
            }
            ISetup setup = item as ISetup;
            if (setup != null)
            {
                return CheckContainsSetupLongname(item);
            }
            IStandard stand = item as IStandard;
            if (stand != null)
            {
                return CheckContainsStandardLongname(item);
            }

            // Reached by any item that is none of the listed types; LastError is set as in the
            // other dispatch methods.
            LastError = "Itemtype not (yet) implemented to Remove";
            return false;

        }

        #region Private

        /// <summary>
        /// returns true if item with that longname is part of collection
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        bool CheckContainsStandardLongname(IItemLongNameBase item)
        {
            if (item == null)
            {
                return false;
            }
            IStandardCollectionInternal internalStands = Standards as IStandardCollectionInternal;
            if (internalStands == null)
            {
                return false;
            }
            // The name, not the instance, is looked up; CollectionContainsLongname returns the
            // index or a negative value.
            if (internalStands.CollectionContainsLongname(item.LongName) >= 0)
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// returns true if item with that longname is part of collection
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        bool CheckContainsSetupLongname(IItemLongNameBase item)
        {
            if (item == null)
            {
                return false;
            }
            ISetupCollectionInternal internalSetups = Setups as ISetupCollectionInternal;
            if (internalSetups == null)
            {
                return false;
            }
            // Same long-name test against the setup collection.
            if (internalSetups.CollectionContainsLongname(item.LongName) >= 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// returns true if item with that longname is part of collection
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        bool CheckContainsServiceTableLongname(IItemLongNameBase item)
        {
            if (item == null)
            {
                return false;
            }
            IServiceTableCollectionInternal internalTables = ServiceTables as IServiceTableCollectionInternal;
            if (internalTables == null)
            {
                return false;
            }
            // Same long-name test against the service table collection.
            if (internalTables.CollectionContainsLongname(item.LongName) >= 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// returns true if item with that longname is part of collection
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        bool CheckContainsMeasurementRoutineLongname(IItemLongNameBase item)
        {
            if (item == null)
            {
                return false;
            }
            IMeasurementRoutineCollectionInternal internalRoutines = MeasurementRoutines as IMeasurementRoutineCollectionInternal;
            if (internalRoutines == null)
            {
                return false;
            }
            // Same long-name test against the measurement routine collection.
            if (internalRoutines.CollectionContainsLongname(item.LongName) >= 0)
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// returns true if item with that longname is part of collection
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        bool CheckContainsCableLongname(IItemLongNameBase item)
        {
            if (item == null)
            {
                return false;
            }
            ICableCollectionInternal internalCables = Cables as ICableCollectionInternal;
            if (internalCables == null)
            {
                return false;
            }
            // Same long-name test against the cable collection.
            if (internalCables.CollectionContainsLongname(item.LongName) >= 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// returns true if item with that longname is part of collection
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        bool CheckContainsAntennaLongname(IItemLongNameBase item)
        {
            if (item == null)
            {
                return false;
            }
            IAntennaCollectionInternal internalAntennas = Antennas as IAntennaCollectionInternal;
            if (internalAntennas == null)
            {
                return false;
            }
            // Same long-name test against the antenna collection.
            if (internalAntennas.CollectionContainsLongname(item.LongName) >= 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// returns true if item with that longname is part of collection
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        bool CheckContainsExternalDeviceLongname(IItemLongNameBase item)
        {
            if (item == null)
            {
                return false;
            }
            IExternalDeviceCollectionInternal internalExternalDevices = ExternalDevices as IExternalDeviceCollectionInternal;
            if (internalExternalDevices == null)
            {
                return false;
            }
            // Same long-name test against the external device collection.
            if (internalExternalDevices.CollectionContainsLongname(item.LongName) >= 0)
            {
                return true;
            }
            return false;
        }

        #endregion

        /// <summary>
        /// gets the antenna that has the param longname, which maybe does not exist within the lib
        /// </summary>
        /// <param name="longname"></param>
        /// <returns></returns>
        public IAntenna GetAntenna(string longname)
        {
            // A null or empty name returns null without scanning the collection.
            if (string.IsNullOrEmpty(longname))
            {
                return null;
            }
            // Linear scan with ordinal string equality: the first antenna whose LongName matches
            // exactly is returned, so names differing only in case do not match.
            foreach (IAntenna antenna in Antennas)
            {
                if (antenna.LongName == longname)
                {
                    return antenna;
                }
            }
            return null;
        }

        /// <summary>
        /// gets the cable that has the param longname, which maybe does not exist within the lib
        /// </summary>
        /// <param name="longname"></param>
        /// <returns></returns>
        public ICable GetCable(string longname)
        {
            if (string.IsNullOrEmpty(longname))
            {
                return null;
            }
            // Same exact-name scan over cables; null means no cable carries the name.
            foreach (ICable cable in Cables)
            {
                if (cable.LongName == longname)
                {
                    return cable;
                }
            }
            return null;
        }

        /// <summary>
        /// gets the externalDevice that has the param longname, which maybe does not exist within the lib
        /// </summary>
        /// <param name="longname"></param>
        /// <returns></returns>
        public IExternalDevice GetExternalDevice(string longname)
        {
            if (string.IsNullOrEmpty(longname))
            {
                return null;
            }
            // Same exact-name scan over external devices.
            foreach (IExternalDevice device in ExternalDevices)
            {
                if (device.LongName == longname)
                {
                    return device;
                }
            }
            return null;
        }

        /// <summary>
        /// gets the serivcetable that has the param longname, which maybe does not exist within the lib
        /// </summary>
        /// <param name="longname"></param>
        /// <returns></returns>
        public IServiceTable GetServiceTable(string longname)
        {
            if (string.IsNullOrEmpty(longname))
            {
                return null;
            }
            // Same exact-name scan over service tables.
            foreach (IServiceTable table in ServiceTables)
            {
                if (table.LongName == longname)
                {
                    return table;
                }
            }
            return null;
        }

        /// <summary>
        /// gets the standard that has the param longname, which maybe does not exist within the lib
        /// </summary>
        /// <param name="longname"></param>
        /// <returns></returns>
        public IStandard GetStandard(string longname)
        {
            if (string.IsNullOrEmpty(longname))
            {
                return null;
            }
            // Same exact-name scan over standards.
            foreach (IStandard stand in Standards)
            {
                if (stand.LongName == longname)
                {
                    return stand;
                }
            }
            return null;
        }

        /// <summary>
        /// gets the setup that has the param longname, which maybe does not exist within the lib
        /// </summary>
        /// <param name="longname"></param>
        /// <returns></returns>
        public ISetup GetSetup(string longname)
        {
            if (string.IsNullOrEmpty(longname))
            {
                return null;
            }
            // Same exact-name scan over setups.
            foreach (ISetup setup in Setups)
            {
                if (setup.LongName == longname)
                {
                    return setup;
                }
            }
            return null;
        }

        /// <summary>
        /// gets the measurementroutine that has the param longname, which maybe does not exist within the lib
        /// </summary>
        /// <param name="longname"></param>
        /// <returns></returns>
        public IMeasurementRoutine GetMeasurementRoutine(string longname)
        {
            if (string.IsNullOrEmpty(longname))
            {
                return null;
            }
            // Same exact-name scan over measurement routines.
            foreach (IMeasurementRoutine routine in MeasurementRoutines)
            {
                if (routine.LongName == longname)
                {
                    return routine;
                }
            }
            return null;
        }


        /// <summary>
        /// gets the item with the longname of the one of the param item, which maybe does not exist within the lib
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public IItemBase GetItemWithSameLongname(IItemLongNameBase item)
        {
            if (item == null)
            {
                return null;
            }
            // Finds the item in this object that carries the given item's long name, which may
            // belong to another library; the first matching type test picks the category, and
            // external devices, languages or an unknown name give null.
            if (item is IAntenna)
            {
                return GetAntenna(item.LongName);
            }
            if (item is ICable)
            {
                return GetCable(item.LongName);
            }
            if (item is IStandard)
            {
                return GetStandard(item.LongName);
            }
            if (item is IServiceTable)
            {
                return GetServiceTable(item.LongName);
            }
            if (item is ISetup)
            {
                return GetSetup(item.LongName);
            }
            if (item is IMeasurementRoutine)
            {
                return GetMeasurementRoutine(item.LongName);
            }
            return null;
        }

        /// <summary>
        /// event IsDirtyChanged
        /// </summary>
        public event EventHandler IsDirtyChanged;


        /// <summary>
        /// instance of IsConfigItemFrameOk
        /// </summary>
        [NonSerialized]
        bool _isConfigItemFrameOk = false;

        /// <summary>
        /// impl. of clone
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            ILibraryBase clone;

            // The concrete type follows this object: anything implementing ILibrary becomes a
            // Library, everything else a Configuration.
            if (this is ILibrary)
            {
                clone = new Library();
            }
            else
            {
                clone = new Configuration();
            }

            foreach (IAntenna antenna in Antennas)
            {
                // Each item is cloned on its own and added through the public Add of the new
                // object's collection, so the clone never shares an item instance with this
                // object's collections.
                clone.Antennas.Add(antenna.Clone() as IAntenna);
            }

            foreach (ICable cable in Cables)
            {
                clone.Cables.Add(cable.Clone() as ICable);
            }

            foreach (IMeasurementRoutine routine in MeasurementRoutines)
            {
                clone.MeasurementRoutines.Add(routine.Clone() as IMeasurementRoutine);
            }

            foreach (IServiceTable table in ServiceTables)
            {
                clone.ServiceTables.Add(table.Clone() as IServiceTable);
            }

            foreach (ISetup setup in Setups)
            {
                clone.Setups.Add(setup.Clone() as ISetup);
            }

            foreach (IStandard stand in Standards)
            {
                clone.Standards.Add(stand.Clone() as IStandard);
            }

            foreach (ILanguage lang in Languages)
            {
                clone.Languages.Add(lang.Clone() as ILanguage);
            }

            foreach (IExternalDevice externalDevice in ExternalDevices)
            {
                clone.ExternalDevices.Add(externalDevice.Clone() as IExternalDevice);
            }

            // Only category contents are copied; Filename, the dirty flag and IsConfigItemFrameOk
            // are not taken from this object.
            return clone;
        }
    }
}
