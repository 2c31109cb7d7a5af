/*
 * Sends SEND_ROT_KNOB followed by the given key text. A reply is accepted only if it passes the
 * base check and its Rx has length one.
 */
namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.SendKeys
{
  public class SendKnob : Command
  {
    const int lengthOfResponse = 1;

    public SendKnob(string key)
    {
      Tx = "SEND_ROT_KNOB " + key + EndOfCommand;
    }

    public override bool validate()
    {
      bool retVal = base.validate();
      if (retVal == false) { return false; }
      if (Rx.Length != lengthOfResponse)
      { return false; }

      return true;
    }


  }
}
