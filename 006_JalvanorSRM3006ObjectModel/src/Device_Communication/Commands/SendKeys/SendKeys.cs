/*
 * Sends a SEND_KEY command with the given key. A response counts as valid only if it also passes
 * the base checks and is exactly one character long.
 */
namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.SendKeys
{
	public class SendKeys : Command
	{
		private const int lengthOfResponse = 1;

		public SendKeys(string key)
		{
			Tx = "SEND_KEY " + key + EndOfCommand;
		}

		public override bool validate()
		{
			if(!base.validate())
			{
				return false;
			}
			if (Rx.Length != lengthOfResponse)
			{
				return false;
			}
			return true;
		}
	}
}
