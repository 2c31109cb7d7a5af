/*
 * Holds a y reference and a y range, where the range must be one of six fixed values from 20 to
 * 120 in steps of 20. TrySetYData validates the range and puts a localized message into LastError
 * on failure, and SetYData turns that failure into an ArgumentException. Clone copies through
 * SetYData, and Equals compares both values.
 */
using System;
using System.Collections.Generic;
using Jalvanor.SRM3006.ObjectModel.Common;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer.Intefaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer
{
    public class YDataTzm : ItemTryParseBase, IYDataTzm
    {
        private float _yRef;
        private float _yRange;

        public float Yref
        {
            get
            {
                return _yRef;
            }
        }

        public float Yrange
        {
            get
            {
                return _yRange;
            }
        }

        public void SetYData(float yref, float yRange)
        {
            if(!TrySetYData(yref, yRange))
            {
                throw new ArgumentException(LastError);
            }
        }

        /// <summary>
        /// Yref is never checked. When the range is rejected, neither field changes, so the object
        /// keeps its previous pair, for example (0, 0) on a fresh instance.
        /// </summary>
        public bool TrySetYData(float yref, float yRange)
        {
            if(!CheckValidYRange(yRange))
            {
                 return false;
            }

            _yRef = yref;
            _yRange = yRange;

            return true;
        }

        private bool CheckValidYRange(float range)
        {
            // Membership uses exact float equality: 40.0f passes, but 40.01f or 50f fails.
            float[] validValues = { 20.0f, 40.0f, 60.0f, 80.0f, 100.0f, 120.0f };
            List<float> list = new List<float>(validValues);
            bool res = list.Contains(range);
            if (!res)
            {
                LastError = LanguagePicker.Instance.GetValueForID("ID_InvalidValueForYRange");
            }

            return res;
        }
        #region Implementation of IEquatable<IYDataTzm>

        public object Clone()
        {
            YDataTzm clone = new YDataTzm();
            // Copying goes through SetYData, so the range is checked again; this succeeds only
            // when this object holds one of the allowed ranges.
            clone.SetYData(Yref, Yrange);

            return clone;
        }

        /// <summary>
        /// Uses exact float comparison on both values; a null argument gives false.
        /// </summary>
        public bool Equals(IYDataTzm other)
        {
           if(other == null)
           {
               return false;
           }

           if(other.Yrange != Yrange)
           {
               return false;
           }

           if(other.Yref != Yref)
           {
               return false;
           }

           return true;
        }

        #endregion
    }
}
