/*
 * Container contract, extended by IConfiguration, that holds eight item collections (antennas
 * through standards), a file name and a dirty flag with its change event. Items are added, removed
 * and renamed through the container, one at a time or as a list, each with a void method and a
 * bool Try variant. Items can also be looked up by long name or queried for what they link to and
 * what links to them.
 */
using System;
using System.Collections.Generic;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryCable.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryExternalDevice.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryLanguage.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryMeasurementRoutine.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryServiceTable.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategorySetup.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryStandard.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces
{
    public interface ILibraryBase : IItemBase, ITryParsePattern, ICloneable
    {
        IAntennaCollection Antennas { get; set; }
        ICableCollection Cables { get; set; }
        IExternalDeviceCollection ExternalDevices { get; set; }
        ILanguageCollection Languages { get; set; }
        IMeasurementRoutineCollection MeasurementRoutines { get; set; }
        IServiceTableCollection ServiceTables { get; set; }
        ISetupCollection Setups { get; set; }
        IStandardCollection Standards { get; set; }

        bool IsConfigItemFrameOk { get; set; }

        void RemoveItem(IItemBase item);
        bool TryRemoveItem(IItemBase item);

        void RenameItem(IItemLongNameBase item, string longName);
        bool TryRenameItem(IItemLongNameBase item, string longName);

        /// <summary>
        /// The two lookups run in opposite directions for one long-named item, and each returns a
        /// List of IItemBase.
        /// </summary>
        List<IItemBase> GetLinkedItems(IItemLongNameBase item);
        List<IItemBase> GetLinkingItems(IItemLongNameBase item);

        string Filename { get; set; }
        /// <summary>
        /// IsDirty is read-only here; this interface offers ResetDirtyFlag to clear it and
        /// IsDirtyChanged to watch it.
        /// </summary>
        bool IsDirty { get; }
        event EventHandler IsDirtyChanged;
        void ResetDirtyFlag();

		bool TryRemoveItems(List<IItemBase> items);
		void RemoveItems(List<IItemBase> items);

		bool TryAddItem(IItemBase item);
		void AddItem(IItemBase item);

		bool TryAddItems(List<IItemBase> items);
		void AddItems(List<IItemBase> items);
        
        bool Contains(IItemBase item);
        bool Contains(IItemLongNameBase item);

        // Methods to get special items back
        IAntenna GetAntenna(string longname);
        ICable GetCable(string longname);
        IExternalDevice GetExternalDevice(string longname);
        IServiceTable GetServiceTable(string longname);
        IStandard GetStandard(string longname);
        ISetup GetSetup(string longname);
        IMeasurementRoutine GetMeasurementRoutine(string longname);

        /// <summary>
        /// Takes the item about to be added and returns an existing IItemBase matched to it by long
        /// name.
        /// </summary>
        IItemBase GetItemWithSameLongname(IItemLongNameBase toAddItem);
    }
}
