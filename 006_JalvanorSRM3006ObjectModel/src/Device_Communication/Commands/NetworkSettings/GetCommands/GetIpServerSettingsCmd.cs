/*
 * Asks the device for its REMOTE IP server settings and, when the reply checks out, writes them
 * into the settings object given to the constructor. validate expects six fields: the server type
 * name, an incoming port, an outgoing port, a socket mode, a watchdog value, and a last field that
 * must be "0".
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Extras.NetworkSettings.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.NetworkSettings.GetCommands
{
  internal class GetIpServerSettingsCmd:Command
  {
    IIpServerSettings _ipServerSettings;

    public GetIpServerSettingsCmd(IIpServerSettings aIpServerSettings)
    {
      if (aIpServerSettings == null) { throw new ArgumentException(); }
      this._ipServerSettings = aIpServerSettings;

      this.Tx = "IP_SERVER? " + IpServerType.Remote.ToString().ToUpper() + base.EndOfCommand;
    }

    public override bool validate()
    {
      bool retVal = base.validate();
      if (retVal == false) { return false; }

      if(base.Fields.Length != 6)
      {return false;}

      if(base.Fields[5] != "0")
      {  return false;  }

      IpServerType remote = IpServerType.Remote;
      uint portIn = 0;
      uint portOut = 0;
      SocketMode mode = SocketMode.Dyn;

      uint watchDog = 0;

      // A non-numeric, negative or too-large port or watchdog field makes uint.Parse throw; the
      // catch turns that into false, so Set runs only when all five values parsed.
      try
      {
        if (base.Fields[0].ToString().ToUpper() != IpServerType.Remote.ToString().ToUpper())
        { return false; }

        remote = IpServerType.Remote;
        portIn = uint.Parse(base.Fields[1]);
        portOut = uint.Parse(base.Fields[2]);

        // The mode is upper-cased before matching, so "dyn" and "Stat" both match; any other text
        // rejects the reply.
        switch (base.Fields[3].ToString().ToUpper())
        {
          case "DYN":
            mode = SocketMode.Dyn;
            break;
          case "STAT":
            mode = SocketMode.Stat;
            break;
          default:
            return false;
        }
        watchDog = uint.Parse(base.Fields[4]);
      }
      catch
      {
        return false;
      }

      _ipServerSettings.Set(remote, portIn, portOut, mode, watchDog);

      return true;
    }
  }
}
