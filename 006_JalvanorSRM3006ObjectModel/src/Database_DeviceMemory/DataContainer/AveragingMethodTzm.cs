/*
 * Stores an averaging setting made of a method, a time value and a count, and accepts the three
 * only together. TrySetAveraging checks the time against a fixed list of multiples of 60 from 60
 * to 1800 and the count against the powers of two from 4 to 256. On failure it writes a localized
 * message to LastError and changes nothing. SetAveraging wraps it and throws. Clone and Equals
 * copy or compare all three values.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer.Intefaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Common;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer
{
    public class AveragingMethodTzm : ItemTryParseBase, IAveragingMethodTzm
    {
        private AvgMethod _avgMethod;
        private int _timeAvg;
        private int _numberAvg;
                
        public AvgMethod AvgMethod
        {
            get { return _avgMethod; }
        }

        public int TimeAvg
        {
            get { return _timeAvg; }
        }

        public int NumberAverage
        {
            get { return _numberAvg; }
        }

        /// <summary>
        /// Throws ArgumentException carrying the message that TrySetAveraging left in LastError;
        /// callers that want no exception use TrySetAveraging.
        /// </summary>
        public void SetAveraging(AvgMethod method, int time, int number)
        {
            if (!TrySetAveraging(method, time, number))
            {
                throw new ArgumentException(LastError);
            }
        }

        /// <summary>
        /// Time is checked before number, so when both are invalid LastError holds only the time
        /// message. Nothing is assigned unless both checks pass, so a failed call keeps the
        /// previous setting. The method value itself is not checked.
        /// </summary>
        public bool TrySetAveraging(AvgMethod method, int time, int number)
        {
            if (!CheckTimeValue(time))
            {
                return false;
            }
            if (!CheckNumberValue(number))
            {
                return false;
            }
            _avgMethod = method;
            _timeAvg = time;
            _numberAvg = number;
            return true;
        }

        /// <summary>
        /// Accepts only exact members of the list: 120 passes, while 90 or 0 fails. The list is
        /// rebuilt on every call.
        /// </summary>
        private bool CheckTimeValue(int time)
        {
            int[] intarray = {60, 120, 180, 240, 300, 360, 420, 480, 540, 600, 660, 720, 
            780, 840, 900, 960, 1020, 1080, 1140, 1200, 1260, 1320, 1380, 1440, 1500, 1560, 1620, 1680, 1740, 1800 };

            List<int> list = new List<int>(intarray);
            
            if (list.Contains(time))
            {
                return true;
            }

            LastError = LanguagePicker.Instance.GetValueForID("ID_InvalidTimeAverageValue");
            return false;
        }

        /// <summary>
        /// Same pattern as the time check: 16 passes, 10 or 0 fails and sets the number message.
        /// </summary>
        private bool CheckNumberValue(int number)
        {
            int[] intarray = { 4, 8, 16, 32, 64, 128, 256 };
            List<int> list = new List<int>(intarray);
            if (list.Contains(number))
            {
                return true;
            }
            LastError = LanguagePicker.Instance.GetValueForID("ID_InvalidNumberAverageValue");
            return false;
        }

        /// <summary>
        /// The copy goes through SetAveraging and re-validates the current values. On an instance
        /// that was never set, time 0 is not in the list, so this throws ArgumentException.
        /// </summary>
        public object Clone()
        {
            IAveragingMethodTzm clone = new AveragingMethodTzm();
            clone.SetAveraging(AvgMethod, TimeAvg, NumberAverage);
            return clone;
        }

        /// <summary>
        /// A null argument gives false; otherwise all three values must match.
        /// </summary>
        public bool Equals(IAveragingMethodTzm other)
        {
            if (null == other)
            {
                return false;
            }
            if (other.AvgMethod != AvgMethod)
            {
                return false;
            }
            if (other.TimeAvg != TimeAvg)
            {
                return false;
            }
            if (other.NumberAverage != NumberAverage)
            {
                return false;
            }
           
            return true;
        }
    }
}
