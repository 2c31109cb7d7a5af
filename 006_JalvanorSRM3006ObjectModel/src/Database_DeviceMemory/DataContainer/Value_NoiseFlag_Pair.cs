/*
 * Holds one float reading together with a noise flag, filled through TrySetValuePair from both
 * constructors, copied by Clone and compared by Equals. The default constructor chains to the
 * two-argument one with 0 and Unchecked, so every instance goes through the same setter path.
 * TrySetValuePair accepts every input and always returns true, so the pair can hold any float, NaN
 * included.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Common;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer.Intefaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer
{
    internal class Value_NoiseFlag_Pair : ItemTryParseBase, IValue_NoiseFlag_Pair
    {
        #region Fields
        private float _value;
        private NoiseFlagsTzm _flag;
        #endregion

        #region Properties
        public float Value
        {
            get { return _value; }
        }

        public NoiseFlagsTzm Flag
        {
            get { return _flag; }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Starts the pair at value 0 with the Unchecked flag.
        /// </summary>
        internal Value_NoiseFlag_Pair()
            : this(0f, NoiseFlagsTzm.Unchecked)
        {
        }

        internal Value_NoiseFlag_Pair(float value, NoiseFlagsTzm flag)
        {
            SetValuePair(value, flag);
        }
        #endregion


        #region Methods
        public void SetValuePair(float value, NoiseFlagsTzm flag)
        {
            // The throwing setter wraps the Try variant and turns a false result into an
            // ArgumentException carrying GetLastError's text.
            if (!TrySetValuePair(value, flag))
            {
                throw new ArgumentException(GetLastError());
            }
        }

        public bool TrySetValuePair(float value, NoiseFlagsTzm flag)
        {
            _value = value;
            _flag = flag;
            return true;
        }

        public object Clone()
        {
            return new Value_NoiseFlag_Pair(Value, Flag);
        }

        /// <summary>
        /// Equality needs both the flag and the float to match exactly; a null argument gives
        /// false, and the flag is compared before the value.
        /// </summary>
        public bool Equals(IValue_NoiseFlag_Pair other)
        {
            if (other == null)
            {
                return false;
            }
            if (other.Flag != Flag)
            {
                return false;
            }
            if (other.Value != Value)
            {
                return false;
            }
            return true;
        }
        #endregion
    }
}
