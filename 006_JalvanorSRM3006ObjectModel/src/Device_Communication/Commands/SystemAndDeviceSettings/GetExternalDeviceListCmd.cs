/*
 * Sends EXT_DEV_LIST? and, in validate, adds one ExternalDevice per listed entry to the
 * configuration passed at construction. Afterwards IsConfigItemFrameOk records whether the whole
 * frame was accepted. The first field holds the device count, and the reply must have exactly that
 * count plus two fields.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryExternalDevice;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.SystemAndDeviceSettings
{
  internal class GetExternalDeviceListCmd : Command
  {
    private const int FieldIndexNumberExternalDevices = 0;
    private const int MinFieldLength = 2;

    public GetExternalDeviceListCmd(ILibraryBase configuration):base(configuration)
    {
      if (configuration == null) { throw new ArgumentException(); }
      this.Tx = "EXT_DEV_LIST?" + base.EndOfCommand;
    }

    public override bool validate()
    {
      bool retVal = true;
      bool hasValidFields = true;

      // A hasValidFields failure does not stop parsing; it only decides the final result after the
      // devices have been added.
      if (base.validate() == false) { hasValidFields = false; }
      if (base.Fields.Length < MinFieldLength) { hasValidFields = false; }

      int countOfItems;
      // Only the first count problem is reported through Failed; a later one just keeps retVal
      // false.
      if (int.TryParse(base.Fields[FieldIndexNumberExternalDevices], out countOfItems) == false)
      { retVal = retVal ? Failed(FieldIndexNumberExternalDevices) : false; }

      if (base.Fields.Length != (MinFieldLength + countOfItems))
      { retVal = retVal ? Failed(FieldIndexNumberExternalDevices) : false; }

      ILibraryBase configuration = this.Item as ILibraryBase;
      if (configuration == null)
        { hasValidFields = false; }

      if (retVal == true)
      {
        // The loop runs from index 1 through countOfItems. For a count of 3 the reply has 5
        // fields, indices 0 to 4, and the loop reads fields 1, 2 and 3.
        for (int i = MinFieldLength - 1; i <= countOfItems; i++)
        {
          try
          {
            ExternalDevice externalDevice = new ExternalDevice(base.Fields[i]);
            configuration.ExternalDevices.Add(externalDevice);
          }
          catch (Exception ex)
          {
            // A field that ExternalDevice cannot parse marks the frame bad, logs the exception and
            // returns at once. Devices added in earlier passes stay in the configuration.
            configuration.IsConfigItemFrameOk = false;
            Alritra.Logging.Logger.WriteException(ex);
            return Failed(i);
          }
        }
        if(hasValidFields)
          configuration.IsConfigItemFrameOk = true;
        else
        {
          configuration.IsConfigItemFrameOk = false;
          return false;
        }
      }
      else
      {
        configuration.IsConfigItemFrameOk = false;
        return false;
      }
      return true;
    }
  }
}
