/*
 * A configuration is a library that also takes part in the minimum-entries check before transfer.
 * On top of ILibraryBase it adds a coding check that returns a bool, a pass over another
 * ILibraryBase for invalid items, and a getter that yields a filtered ILibraryBase.
 */
using Jalvanor.SRM3006.ObjectModel.Miscellaneous.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryCable.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryExternalDevice.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryLanguage.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryMeasurementRoutine.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryServiceTable.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategorySetup.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryStandard.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryTransmitterTable.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces
{
    public interface IConfiguration : ILibraryBase, ICheckMinTableEntriesForTransfer
    {
        bool CheckCoding();
        void CheckForInvalidItems(ILibraryBase aConfiguration);
        /// <summary>
        /// The getter's name starts with a lower-case letter. Because C# is case-sensitive, callers
        /// must write getFilteredConfiguration exactly.
        /// </summary>
        ILibraryBase getFilteredConfiguration { get; }
    }
}
