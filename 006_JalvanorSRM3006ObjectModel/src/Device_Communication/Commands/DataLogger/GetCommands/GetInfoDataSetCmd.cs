using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using System;
using Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.Common;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemoryFactories;
using Alritra.Logging;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.DataLogger.GetCommands
{
	/// <summary>
	/// Command class to get measurement data information from device
	/// </summary>
	internal class GetInfoDataSetCmd : Command
	{
		// index  0 : number of subindices
		// index  1 : measurement type
		// index  2 : store mode
		// index  3 : store date
		// index  4 : store time
		// index  5 : comment
		// index  6 : voice annotion
		// index  7 : gps
		private const int LengthOfResponse = 8;

		private const int NoSubsIndex = 0;
		private const int TypeIndex = 1;
		private const int StoreModeIndex  = 2;
		private const int DateIndex = 3;
		private const int TimeIndex = 4;
		private const int CommentIndex = 5;
		private const int VoiceIndex = 6;
		private const int GpsIndex = 7;

		/// <summary>
		/// remark: counts the times validate() was called.
		/// Necessary for handling if validate() is called more than one time for one command object.
		/// Can happen, because device sends 2 old responses of date and time after new log anoubcne processed. 
		/// </summary>
		private int _validateCount;

		private IMeasurementNewTzm _m;

		private readonly int _index;

		private readonly IDatabaseBase _db;

		private readonly string _deviceSerial;

		private MeasurementTypeTzm _measType = MeasurementTypeTzm.None;
		private StoringMode _storeMode = StoringMode.Unknown;
		private DateTime _dateTime;

		private bool _voice;
		private bool _gps;

		/// <summary>
		/// construuctor
		/// </summary>
		/// <param name="aDb">reference to database </param>
		/// <param name="aIndex">index of the measurement</param>
		/// <param name="aDeviceSerial">serial number of the device the measurement comes from</param>
		internal GetInfoDataSetCmd(IDatabaseBase aDb, int aIndex, string aDeviceSerial)
		{
			if (aDb == null)
			{
				throw new ArgumentException();
			}
			_validateCount = 0;
			this._db = aDb;
			this._index = aIndex;
			_deviceSerial = aDeviceSerial;
			Tx = CommandStrings.GetInfoCmd + " " + aIndex + EndOfCommand;
		}

		
		/// <summary>
		/// Validate method for measurement retrieval
		/// </summary>
		/// <returns>true if all data where retrieved successfully</returns>
		public override bool validate()
		{
			bool result = true;
			bool frameAddedAndValid = true;
			// FactoryNew to get instance of MeasurementNew. Could be the interface too. No technical reason to use interface in creator or parameter
			var factory = new MeasurementFactory();
			
			// Only the first call adds a new measurement. Later calls on the same object come from
			// extra date and time responses that the device sends after a new log announcement.
			// Those calls replace the stored measurement instead of adding a second one.
			if (_validateCount++ == 0)
			{
				// Second call for same meas has to be checked. No factory should be called a second time!
				// In fact, when two txAnswers came -> also a second validate() call is executed -> 
				// do not create a second measurement data -> at least it is checked in the database.
				_m = factory.CreateMeasurementNew(new IndexInfoTzm(_index, 0), _deviceSerial, _measType);
				if (!_db.TryAddMeasurement(_m))
				{
					// A failure to add to the database does not stop parsing. It only keeps
					// IsMeasurementFrameOk from becoming true at the end.
					frameAddedAndValid = false;
				}
			}
			else
			{
				// Second call -> parameter maybe parsed with error -> recreate MeasurementNew object
				_db.RemoveMeasurement(_m);
				// On repeated calls _measType holds whatever the previous call parsed, so the new
				// measurement starts with that type.
				_m = factory.CreateMeasurementNew(new IndexInfoTzm(_index, 0), _deviceSerial, _measType);
				if (!_db.TryAddMeasurement(_m))
				{
					frameAddedAndValid = false;
				}
			}
			if (!base.validate())
			{
				frameAddedAndValid = false;
			}

			// parameter checking starts here
			// Type
			if ((Fields.Length > TypeIndex) && (ValueConverterDeviceCommunication3006.GetMeasurementType(Fields[TypeIndex], out _measType)))
			{
			}
			else
			{
				_m.Type = MeasurementTypeTzm.None; // we are in Error state, so set type to none
				if (Fields.Length > TypeIndex)
				{
					// Only the first failing field is reported. Once result is false, later
					// failures skip Failed() and ParameterErrorIndex keeps the earlier index.
					result = result ? Failed(TypeIndex) : false;
				}
				else
				{
					// With no type field present, the error is reported against the subindex count
					// field.
					result = result ? Failed(NoSubsIndex) : false;
				}
			}
			// This runs even after a failed type parse. _measType then holds whatever
			// GetMeasurementType wrote to its out parameter.
			_m.Type = _measType; // this resets Datalogmodetype in meas. Thats why we cannot do that when type ist faulty.

			// StoreMode
			if ((Fields.Length > StoreModeIndex) && (ValueConverterDeviceCommunication3006.GetStoreModeType(Fields[StoreModeIndex], out _storeMode)))
			{
			}
			else
			{
				result = result ? Failed(StoreModeIndex) : false;
			}

			//Date + Time
			if ((Fields.Length > TimeIndex) && ValueConverterDeviceCommunication3006.GetDateTime(Fields[DateIndex], Fields[TimeIndex], out _dateTime))
			{
			}
			else
			{
				result = result ? Failed(DateIndex) : false;
			}
			// Comment, voice, GPS and subindex fields are read by index without a length check. A
			// response with fewer than 8 fields throws here, and the catch logs it and returns
			// false.
			try
			{
				if(result)
				{
					// parameter OK
					var comment = Fields[CommentIndex];
					
					// set mode, date and time to IMeasurementNewTzm Type
					if (!_m.TrySetStoringData(_storeMode, _dateTime))
					{
						// This sets the flag directly, so ParameterErrorIndex is not updated for
						// this failure.
						_m.IsMeasurementFrameOk = false;
						return false;
					}

					if (!_m.TrySetComment(comment))
					{
						return Failed(CommentIndex);
					}
					
					if (!ValueConverterDeviceCommunication3006.GetVoice(Fields[VoiceIndex], out _voice))
					{
						return Failed(VoiceIndex);
					}
					if (!ValueConverterDeviceCommunication3006.GetGPS(Fields[GpsIndex], out _gps))
					{
						return Failed(GpsIndex);
					}
					int number = 0;
					// The subindex count is field 0 but is parsed last. An unparsable count is
					// reported as ParameterErrorIndex 1.
					if (!int.TryParse(Fields[NoSubsIndex], out number))
					{
						return Failed(NoSubsIndex);
					}
					
					// all parameters OK ?
					_m.VoiceCommentAvailable = _voice;
					_m.GpsDataAvailable = _gps;
					_m.NumberSubindices = number;
					// The frame counts as OK only if the database add succeeded and
					// base.validate() passed, even when every field parsed.
					if (frameAddedAndValid)
					{
						_m.IsMeasurementFrameOk = true;
					}
					else
					{
						_m.IsMeasurementFrameOk = false;
						return false;
					}
				}
				else
				{
					// Store mode and date are still applied on a parse failure. The measurement
					// keeps whatever values were parsed.
					_m.TrySetStoringData(_storeMode, _dateTime);
					_m.IsMeasurementFrameOk = false;
					return false;
				}
			}
			catch (Exception ex)
			{
				Logger.WriteException(ex);
				_m.IsMeasurementFrameOk = false;
				return false;
			}
			return true;
		}

		/// <summary>
		/// method that set internal data in case of failed parsing 
		/// </summary>
		/// <param name="aIndex">field index where error come from</param>
		/// <returns>always false-> indicates that parsing is not OK</returns>
		private bool Failed(int aIndex)
		{
			// The stored error index is 1-based. For example, a failed store mode field (index 2)
			// gives ParameterErrorIndex 3.
			ParameterErrorIndex = aIndex + 1;
			_m.IsMeasurementFrameOk = false;
			return false;
		}
	}
}
