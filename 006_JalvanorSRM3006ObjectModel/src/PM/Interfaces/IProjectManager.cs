/*
 * Top-level holder of the open project: a library, a configuration, a device memory and a
 * database, each replaceable through a setter. Events are declared for configuration file changes
 * and for library file changes. The current user is exposed as ActualUser, and ChangeUser takes a
 * password and returns an ISRMUser.
 */
using System;
using System.Xml.Serialization;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryCable.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryExternalDevice.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryServiceTable.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryLanguage.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryMeasurementRoutine.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryServiceTable;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategorySetup.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryStandard.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Persistency;

namespace Jalvanor.SRM3006.ObjectModel.PM.Interfaces
{
    public interface IProjectManager : IItemBase
    {
        event EventHandler ConfigurationFileChanged;
        event EventHandler LibraryFileChanged;

        ILibrary Library { get; set; }
        IConfiguration Configuration { get; set; }
        IDeviceMemory DeviceMemory { get; set; }
        IDatabase Database { get; set; }

        /// <summary>
        /// ActualUser has no setter here; ChangeUser is the only member of this interface that
        /// deals with switching users.
        /// </summary>
        ISRMUser ActualUser { get; }
        ISRMUser ChangeUser(string password);
    }
}
