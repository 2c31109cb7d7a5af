/*
 * Asks the device for a setup's data by quoting the setup's long name in an SU_DS? command. The
 * constructor marks the setup invalid. validate sets it valid again only after the base checks
 * pass, the response has two fields and a new setup has been built from the first field. The new
 * setup becomes the command's Item and replaces the old one in its parent collection, if that
 * collection is an ISetupCollection.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Common;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategorySetup;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategorySetup.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;
using Alritra.Logging;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.Setups.GetCommands
{
	class GetSetupCmd : Command
	{
		private const int FieldSize = 2;
		private const int indexIniPart = 0;

		public GetSetupCmd(ISetup setup)
			: base(setup)
		{
			if(setup == null)
			{
				throw new ArgumentException();
			}
			setup.IsDataValid = false;
			Tx = @"SU_DS? """ + setup.LongName + @"""" + EndOfCommand;
		}


		/// <summary>
		/// Strips carriage returns from both ends of Rx only; inner ones are kept.
		/// </summary>
		protected override void ReplaceControlCharactersInRx()
		{
			const string producerOfControlSequence = "\r";
			this.Rx = this.Rx.Trim(producerOfControlSequence.ToCharArray());
		}

		protected override char[] GetDefiningStringArray()
		{
			// Gives the base class the double quote as its defining character.
			char[] defStringArray = { '"' };
			return defStringArray;
		}

		/// <summary>
		/// Copies the parameters into Fields in order. Fields must already have at least as many
		/// slots as there are parameters.
		/// </summary>
		protected override void CorrectFields(string[] paras)
		{
			int i = 0;
			foreach (string s in paras)
			{
				Fields[i] = s;
				i++;
			}
		}
		public override bool validate()
		{
			if (!base.validate())
			{
				return false;
			}

			if (Fields.Length != FieldSize)
			{
				return false;
			}
			ISetup setup = Item as ISetup;
			if(setup == null)
			{
				return false;
			}

			try
			{
				string longName = Fields[indexIniPart];
				ISetup setupNew = Setup.GetSetup(longName);
				// Invalid data in the new setup is only logged; validation still continues.
				if(!setupNew.IsDataValid)
				{
					Logger.WriteCommunication("Validation error! Command: "+this.Tx+" Detected at reading ini for setup");
				}
				// Item now points to the new setup, so later users of this command see the
				// replacement.
				Item = setupNew;
				ISetupCollection setups = setup.Parent as ISetupCollection;
				if(setups != null)
				{
					setups.Replace(setup, setupNew);
				}
			}
			catch
			{
				return false;
			}

			// The flag is set on the old setup object, which the collection has already replaced.
			setup.IsDataValid = true;
			return true;
		}
	}
}
