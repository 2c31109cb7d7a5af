/*
 * Holds measurement metadata and adds a count of subindices to the data kept by InfoBase. All
 * writes to the count go through SetNumberSubindices, which stores any value without checks. Clone
 * rebuilds the object through the constructor and then copies the two availability flags that the
 * constructor does not take. Both Equals overloads first compare the InfoBase data and then
 * compare the subindex count.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common
{
    /// <summary>
    /// Contains all information about a measurement
    /// </summary>
    /// <docpath>Bilder/datenbasis/MeasurementInfo/MeasurementInfoTzm</docpath>
    public class MeasurementInfoTzm : InfoBase, IMeasurementInfoInternal, IMeasurementInfoTzm, IEquatable<IMeasurementInfoTzm>
    {
        private int _numberSubindices;

        public MeasurementInfoTzm(IndexInfoTzm info, int numberSubindices, string deviceSerialNumber, MeasurementTypeTzm type,
            StoringMode storingMode, DateTime storingDate, string comment)
            : base(info, deviceSerialNumber, type, storingMode, storingDate, comment)
        {
            // Goes through the same setter as the public property, so construction and later
            // updates store the count in one place.
            SetNumberSubindices(numberSubindices );
        }

        /// <summary>
        /// Anzahl der angelegten Subindices
        /// </summary>
        /// <docpath>Bilder/datenbasis/MeasurementInfo/MeasurementInfoTzm/NumberSubindices.Get.png</docpath>
        /// <docpath>Bilder/datenbasis/MeasurementInfo/MeasurementInfoTzm/NumberSubindices.Set.png</docpath>
        public int NumberSubindices
        {
            get { return _numberSubindices; }
            set { SetNumberSubindices(value); }
        }

        /// <summary>
        /// A write-only property whose assigned value is ignored: any assignment, for example 7,
        /// resets the count to 0.
        /// </summary>
        public int NumberSubindicesIsZero
        {
            set { SetNumberSubindices(0); }
        }

        /// <summary>
        /// Setzt den Wert von NumberSubindices.
        /// </summary>
        /// <param name="number"></param>
        public void SetNumberSubindices(int number)
        {
            _numberSubindices = number;
        }

        public object Clone()
        {
            // The constructor only carries the listed fields, so the voice-comment and GPS flags
            // are copied separately below. Without those two lines, the clone would hold whatever
            // defaults the constructor leaves for them.
            IMeasurementInfoTzm clone = new MeasurementInfoTzm(Info, NumberSubindices, DeviceSerialNumber, Type, StoringMode, StoringDate, Comment);
            
            clone.VoiceCommentAvailable = VoiceCommentAvailable;
            clone.GpsDataAvailable = GpsDataAvailable;

            return clone;
        }
        
        #region IEquatable
        /// <summary>
        /// Two objects are equal only when the InfoBase comparison passes and the subindex counts
        /// match exactly. For example, counts of 3 and 4 give false even if every other field is
        /// the same.
        /// </summary>
        public bool Equals(IMeasurementInfoTzm other)
        {
            if (!base.Equals(other))
                return false;

            if (other.NumberSubindices != NumberSubindices)
                return false;

            return true;
        }
        #endregion



        #region IEquatable<MeasurementInfoTzm> Members

        public bool Equals(MeasurementInfoTzm other)
        {
            if (!base.Equals(other))
                return false;

            if (other.NumberSubindices != NumberSubindices)
                return false;

            return true;
        }

        #endregion
    }
}
