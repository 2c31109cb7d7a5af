using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Alritra.Logging;
using Jalvanor.SRM3006.Infrastructure.Interface;
using Jalvanor.SRM3006.Infrastructure.Interface.Services;
using Jalvanor.SRM3006.Infrastructure.Library.UI;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Persistency.ImportLibraryBase;
using Jalvanor.SRM3006.ObjectModel.Persistency.ImportLibraryBase.Interfaces;
using Microsoft.Practices.CompositeUI;

namespace Jalvanor.SRM3006.Infrastructure.Library.Services
{
    /// <summary>
    /// Registered with CAB as the IImportService: imports one library item from a CSV file, with
    /// the import strategy of its category, into the library or the configuration.
    /// </summary>
    [Service(typeof(IImportService))]
    public class ImportService : IImportService
    {
        #region IImportService

        /// <summary>
        /// Shows the import wizard; on OK the chosen file is imported and the choices are kept in
        /// the user settings. Errors are shown in a message box.
        /// </summary>
        /// <param name="projectManager">The project manager that holds library and configuration.</param>
        public void ShowImportWizard(IProjectManagerService projectManager)
        {
            ImportWizardForm wizard = new ImportWizardForm(GetImportableItemTypes(), projectManager as ProjectManagerService);
            if (wizard.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            SRMUserSettings settings = SRMUserSettings.Instance;
            settings.ImportWizardSelectedItemType = wizard.ItemType;
            settings.ImportWizardSelectedDestination = wizard.Destination;
            settings.ImportWizardSelectedColumnSeperator = wizard.ColumnSeperator;
            settings.ImportWizardSelectedDecimalSeperator = wizard.DecimalSeperator;

            ILibraryBase target = wizard.Destination == ImportDestination.Configuration
                ? (ILibraryBase)projectManager.Configuration
                : projectManager.Library;

            int lineIndex;
            if (Import(wizard.ItemType, target, wizard.FileName, wizard.ColumnSeperator, wizard.DecimalSeperator, out lineIndex) != null)
            {
                return;
            }

            // A line index of 0 means the file was read but the item was refused.
            string text = lineIndex > 0
                ? string.Format(LanguagePicker.Instance.GetValueForID("ID_ImportFailedLine"), lineIndex)
                : LanguagePicker.Instance.GetValueForID("ID_ImportFailed");
            MessageBoxView mbox = new MessageBoxView(text, LanguagePicker.Instance.GetValueForID("ID_ErrorMessageTitle"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            mbox.ShowDialog();
        }

        #endregion

        #region Import

        /// <summary>
        /// The item types that can be imported: those whose category is activated and that have
        /// an import strategy (cables have none).
        /// </summary>
        public static List<ImportItemType> GetImportableItemTypes()
        {
            List<ImportItemType> itemTypes = new List<ImportItemType>();
            if (Categories.AntennaActivated)
            {
                itemTypes.Add(ImportItemType.Antenna);
            }
            if (Categories.ExternalDeviceActivated)
            {
                itemTypes.Add(ImportItemType.ExternalDevice);
            }
            if (Categories.ServicetableActivated)
            {
                itemTypes.Add(ImportItemType.ServiceTable);
            }
            return itemTypes;
        }

        /// <summary>
        /// Reads one item of the given type from a CSV file and adds it to the target; an item
        /// whose long name exists already is renamed by the collection.
        /// </summary>
        /// <param name="itemType">The category of the item in the file.</param>
        /// <param name="target">The library or configuration that receives the item.</param>
        /// <param name="path">The CSV file.</param>
        /// <param name="colSeparator">The column separator of the file.</param>
        /// <param name="decSeparator">The decimal separator of the file.</param>
        /// <param name="lineIndex">The line where reading failed; 0 if the file was read.</param>
        /// <returns>The added item, or null if the file could not be read or the item was refused.</returns>
        public IItemLongNameBase Import(ImportItemType itemType, ILibraryBase target, string path,
            ColumnSeperator colSeparator, DecimalSeperator decSeparator, out int lineIndex)
        {
            lineIndex = 0;
            ILibraryBaseImportStrategy strategy = CreateStrategy(itemType);
            if (strategy == null || target == null)
            {
                return null;
            }

            IItemLongNameBase item;
            try
            {
                CSVLibraryBaseImporter<IItemLongNameBase> importer = new CSVLibraryBaseImporter<IItemLongNameBase>(strategy);
                using (StreamReader reader = new StreamReader(path))
                {
                    item = importer.Import(reader, colSeparator, decSeparator, out lineIndex);
                }
            }
            catch (IOException e)
            {
                Logger.WriteException(e);
                return null;
            }

            if (item == null)
            {
                return null;
            }

            // Like an item read from a library file, a complete imported item is valid.
            item.IsDataValid = true;
            if (!target.TryAddItem(item))
            {
                return null;
            }
            return item;
        }

        private static ILibraryBaseImportStrategy CreateStrategy(ImportItemType itemType)
        {
            switch (itemType)
            {
                case ImportItemType.Antenna:
                    return new AntennaImportStrategy();
                case ImportItemType.ExternalDevice:
                    return new ExternalDeviceImportStrategy();
                case ImportItemType.ServiceTable:
                    return new ServiceTableImportStrategy(new RbwAdjustQuestion());
                default:
                    return null;
            }
        }

        #endregion

        #region RbwAdjustQuestion

        /// <summary>
        /// Asks the user whether the RBW values of an imported service table that do not conform
        /// may be adjusted.
        /// </summary>
        private class RbwAdjustQuestion : INonConformRbwStrategy
        {
            public bool ShouldRbwAutomaticallyAdjusted()
            {
                MessageBoxView mbox = new MessageBoxView(LanguagePicker.Instance.GetValueForID("ID_ImportRbwAdjust"), LanguagePicker.Instance.GetValueForID("ButtonImportToolTipText"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                return mbox.ShowDialog() == DialogResult.Yes;
            }
        }

        #endregion
    }
}
