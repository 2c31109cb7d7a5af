/*
 * Requests the list of directional antennas. The response holds a count followed by one pair of
 * fields per antenna: its coding first, then its name. For a count of 2, exactly 2 + 2×2 = 6
 * fields are expected. Antenna 1 is built from Fields[2] with coding Fields[1], and antenna 2 from
 * Fields[4] with coding Fields[3]. Each antenna is added to the library's Antennas, and
 * IsConfigItemFrameOk records the outcome.
 */
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;
using Alritra.Logging;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.SystemAndDeviceSettings
{
	class GetDirAntennaListCmd : Command
	{
		private const int FieldIndexNumberAntennas = 0;
		private const int MinFieldLength = 2;

		public GetDirAntennaListCmd(ILibraryBase configuration)
			: base(configuration)
		{
			if (configuration == null)
			{
				throw new System.ArgumentException();
			}
			Tx = @"DIR_ANT_LIST?" + EndOfCommand;
		}

		public override bool validate()
		{
			bool normalMode = true;
			bool success = true;


			if (!base.validate())
			{
				success = false;
			}

			if (Fields.Length < MinFieldLength)
			{
				success = false;
			}

			// When TryParse fails, numberOfDirAntennas is 0, so the length check below expects
			// exactly 2 fields.
			int numberOfDirAntennas; 
			if(!int.TryParse(Fields[FieldIndexNumberAntennas], out numberOfDirAntennas))
			{
				// Failed is called only while normalMode is still true, and its result becomes the
				// new mode.
				normalMode = normalMode ? Failed(FieldIndexNumberAntennas) : false;
			}

			if (Fields.Length != MinFieldLength + (numberOfDirAntennas * 2))
			{
				normalMode = normalMode ? Failed(FieldIndexNumberAntennas) : false;
			}

			ILibraryBase library = Item as ILibraryBase;
			if (library == null)
			{
				success = false;
			}

			if (normalMode)
			{
				IAntenna antenna;
				const int anntenaIndex = 1;
				// Antennas are added one at a time. If antenna i fails, the antennas already added
				// stay in the list, the frame is marked not OK and Failed(i) is returned.
				for (int i = anntenaIndex; i <= numberOfDirAntennas; i++)
				{
					try
					{
						antenna = new JalvanorDirectionalAntenna(Fields[(i * 2)]);
						antenna.Coding = int.Parse(Fields[(i * 2)-1]);
						library.Antennas.Add(antenna);
					}
					catch (System.Exception ex)
					{
						library.IsConfigItemFrameOk = false;
						Logger.WriteException(ex);
						return Failed(i);
					}
				}

				// Failures of the base check, the minimum length or the library cast take effect
				// only here, after the loop has already run.
				if (success)
				{
					library.IsConfigItemFrameOk = true;
				}
				else
				{
					library.IsConfigItemFrameOk = false;
					return false;
				}
							
			}
			else
			{
				library.IsConfigItemFrameOk = false;
				return false;
			}

			return true;
		}
	}
}
