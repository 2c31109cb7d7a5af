/*
 * Adds validation helpers to a library of configuration items. CheckMinTableEntriesForTransfer
 * runs the minimum-entry checker over five collections and collects all failures. CheckCoding
 * looks for repeated codings among directional antennas. FilterConfiguration clones a library and
 * removes from the clone every item whose IsDataValid is false, using _errorItems as a scratch
 * list. CheckForInvalidItems gathers the long names of invalid items and shows them in one message
 * box.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Jalvanor.SRM3006.ObjectModel.Common;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategorySetup.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryStandard.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryServiceTable.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryCable.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryExternalDevice.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryMeasurementRoutine.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;
using Jalvanor.SRM3006.Infrastructure.Interface;


namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig
{
  /// <summary>  
  /// Configuration contains a complete configuration
  /// Configuration contains all lib items for a configuration like 
  /// Setup, Standard, ServiceTable, Antenna, Cable
  /// </summary>
  [Serializable]
  public class Configuration : LibraryBase, IConfiguration
  {
    /// <summary>
    /// Shared between calls: CheckForInvalidItems appends to it and empties it only after showing
    /// its dialog.
    /// </summary>
    private StringBuilder itemsWithError = new StringBuilder();
    /// <summary>
    /// Invalid items queued for removal; the list is cleared at the start of each filter call.
    /// </summary>
    private List<IItemLongNameBase> _errorItems = new List<IItemLongNameBase>();

    /// <summary>
    /// Runs the full FilterConfiguration on this object each time the property is read.
    /// </summary>
    public ILibraryBase getFilteredConfiguration
    {
      get
      {
        return FilterConfiguration(this);
      }
    }

    /// <summary>
    /// Every collection is checked even after an earlier one fails, so failedItems holds the
    /// failures from all five checks.
    /// </summary>
    public bool CheckMinTableEntriesForTransfer(out List<IMinCheckDto> failedItems)
    {
      bool result = true;
      failedItems = new List<IMinCheckDto>();

      List<IMinCheckDto> items;

      if (ItemBaseCollectionMinEntriesForTransferChecker<IAntenna>.CheckItemsInCollection(this.Antennas, out items) == false)
      {
        result = false;
        failedItems.AddRange(items);
      }

      if (ItemBaseCollectionMinEntriesForTransferChecker<ICable>.CheckItemsInCollection(this.Cables, out items) == false)
      {
        result = false;
        failedItems.AddRange(items);
      }

      if (ItemBaseCollectionMinEntriesForTransferChecker<IMeasurementRoutine>.CheckItemsInCollection(this.MeasurementRoutines, out items) == false)
      {
        result = false;
        failedItems.AddRange(items);
      }

      if (ItemBaseCollectionMinEntriesForTransferChecker<IExternalDevice>.CheckItemsInCollection(this.ExternalDevices, out items) == false)
      {
        result = false;
        failedItems.AddRange(items);
      }

      if (ItemBaseCollectionMinEntriesForTransferChecker<IServiceTable>.CheckItemsInCollection(this.ServiceTables, out items) == false)
      {
        result = false;
        failedItems.AddRange(items);
      }

      // A passing check hands back null rather than an empty list, so callers must test the return
      // value before using failedItems.
      if (result == true)
      {
        failedItems = null;
      }

      return result;
    }

    /// <summary>
    /// Returns false if any two JalvanorDirectionalAntenna items share a Coding value. Each antenna
    /// also compares against itself, so a count of one is the normal case.
    /// </summary>
    public bool CheckCoding()
    {
      List<IAntenna> directionalAntennas = new List<IAntenna>();
      foreach (IAntenna ant in this.Antennas)
      {
        // Exact type comparison, so an instance of a class derived from JalvanorDirectionalAntenna
        // is not included.
        if (ant.GetType() == typeof(JalvanorDirectionalAntenna))
          directionalAntennas.Add(ant);
      }

      // With codings 3, 5 and 3, the first antenna finds 3 twice (itself and the third antenna)
      // and the method returns false immediately.
      foreach (IAntenna ant in directionalAntennas)
      {
        int countOfCodings = 0;
        int coding = ant.Coding;
        for (int i = 0; i < directionalAntennas.Count; i++)
        {
          if (coding == directionalAntennas[i].Coding)
            countOfCodings += 1;
        }
        if (countOfCodings > 1)
          return false;
      }

      return true;
    }

    /// <summary>
    /// Filtre alle Konfigurationsitems und gebe nur valide Items zurück
    /// </summary>
    /// <param name="configuration"></param>
    /// <returns></returns>
    public ILibraryBase FilterConfiguration(ILibraryBase configuration)
    {
      // Removals are made on the clone, so the original collections are not changed while the
      // loops below enumerate them.
      ILibraryBase cancellationConfiguration = (ILibraryBase)configuration.Clone();
      //remove items with error
      _errorItems.Clear();
      foreach (IAntenna ant in configuration.Antennas)
      {
        clearConfigFromErrorItems(ant);
      }
      foreach (ICable cable in configuration.Cables)
      {
        clearConfigFromErrorItems(cable);
      }
      foreach (IServiceTable service in configuration.ServiceTables)
      {
        clearConfigFromErrorItems(service);
      }
      foreach (ISetup setup in configuration.Setups)
      {
        clearConfigFromErrorItems(setup);
      }
      foreach (IStandard standard in configuration.Standards)
      {
        clearConfigFromErrorItems(standard);
      }
      foreach (IExternalDevice device in configuration.ExternalDevices)
      {
        clearConfigFromErrorItems(device);
      }
      foreach (IMeasurementRoutine routine in configuration.MeasurementRoutines)
      {
        clearConfigFromErrorItems(routine);
      }

      // Removal starts only after all seven collections have been scanned.
      foreach (var item in _errorItems)
      {
        cancellationConfiguration.RemoveItem(item);
      }
      return cancellationConfiguration;
    }
    /// <summary>
    /// Merkt ein nicht valides Item vor, damit es vollständig entfernt wird
    /// </summary>
    /// <param name="aItem"></param>
    private void clearConfigFromErrorItems(IItemLongNameBase aItem)
    {
      if (aItem.IsDataValid == false)
      {
        _errorItems.Add(aItem);
      }
    }

    /// <summary>
    /// Appends the long name of each invalid antenna, cable, service table, setup, standard and
    /// external device, one per line. Measurement routines are not included here, although
    /// FilterConfiguration does check them.
    /// </summary>
    public void CheckForInvalidItems(ILibraryBase aConfiguration)
    {
      foreach (var item in aConfiguration.Antennas)
      {
        if (!item.IsDataValid)
        {
          this.itemsWithError.Append(item.LongName).AppendLine();
        }
      }

      foreach (var item in aConfiguration.Cables)
      {
        if (!item.IsDataValid)
        {
          this.itemsWithError.Append(item.LongName).AppendLine();
        }
      }

      foreach (var item in aConfiguration.ServiceTables)
      {
        if (!item.IsDataValid)
        {
          this.itemsWithError.Append(item.LongName).AppendLine();
        }
      }

      foreach (var item in aConfiguration.Setups)
      {
        if (!item.IsDataValid)
        {
          this.itemsWithError.Append(item.LongName).AppendLine();
        }
      }

      foreach (var item in aConfiguration.Standards)
      {
        if (!item.IsDataValid)
        {
          this.itemsWithError.Append(item.LongName).AppendLine();
        }
      }

      foreach (var item in aConfiguration.ExternalDevices)
      {
        if (!item.IsDataValid)
        {
          this.itemsWithError.Append(item.LongName).AppendLine();
        }
      }

      // The modal dialog shows the localized message, a blank line and the collected names, and it
      // appears only when at least one name was found. Setting Length to 0 afterwards empties the
      // builder for the next call.
      if (string.IsNullOrEmpty(this.itemsWithError.ToString()) == false)
      {
        MessageBoxView msgBox = new MessageBoxView(
                                Miscellaneous.LanguagePicker.Instance.GetValueForID("ID_InvalidConfigItem") + 
                                System.Environment.NewLine + System.Environment.NewLine +
                                this.itemsWithError,
                                Miscellaneous.LanguagePicker.Instance.GetValueForID("ID_InvalidConfigItemTitle"),
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Hand);
        msgBox.ShowDialog();
        itemsWithError.Length = 0;
      }
    }
  }
}
