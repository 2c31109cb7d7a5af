/*
 * Holds one channel table entry (a name, a channel number and a frequency band in hertz) that
 * outside code can read but not change, because every setter is private. The constructor checks
 * the band's order before it assigns any field.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Channels.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;

namespace Jalvanor.SRM3006.ObjectModel.Channels
{
	public class ChannelTableEntry : IChannelTableEntry
	{
		private string _name;
		private int _number;
		private int _lowerFrequencyInHertz;
		private int _upperFrequencyInHertz;

		public ChannelTableEntry(String name, Int32 number, Int32 lowerFrequencyInHertz, Int32 upperFrequencyInHertz)
		{
			// Equal bounds pass, so 100 and 100 gives a single-frequency entry. A lower bound of
			// 200 with an upper bound of 100 throws before any field is assigned. Name and number
			// are not checked.
			if(lowerFrequencyInHertz > upperFrequencyInHertz)
			{
				throw new ArgumentException(LanguagePicker.Instance.GetValueForID("ID_LowFrequencyHigherThanHighFrequency"));
			}
			this.Name = name;
			this.Number = number;
			this.LowerFrequencyInHertz = lowerFrequencyInHertz;
			this.UpperFrequencyInHertz = upperFrequencyInHertz;
		}
		public string Name
		{
			get
			{
				return _name;
			}
			private set
			{
				_name = value;
			}
		}
		public Int32 Number
		{
			get
			{
				return _number;
			}
			private set
			{
				_number = value;
			}
		}
		public Int32 LowerFrequencyInHertz
		{
			get
			{
				return _lowerFrequencyInHertz;
			}
			private set
			{
				_lowerFrequencyInHertz = value;
			}
		}
		public Int32 UpperFrequencyInHertz
		{
			get
			{
				return _upperFrequencyInHertz;
			}
			private set
			{
				_upperFrequencyInHertz = value;
			}
		}
	}
}
