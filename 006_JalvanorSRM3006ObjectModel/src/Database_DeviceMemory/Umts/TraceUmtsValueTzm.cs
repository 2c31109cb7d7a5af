/*
 * Represents one UMTS trace value: the base float trace value plus a code and a selection flag,
 * all fixed at construction. The constructor rejects codes outside 0 through 511 with an
 * ArgumentException, so every instance holds a code in that range. CreateNew builds a copy from
 * the current three values. Equals extends the base comparison to the code and the flag.
 */
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Umts.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Umts
{
    /// <summary>
    /// Implementation ITraceUmtsValueTzm using TraceBaseValueTzm base class
    /// </summary>
    public class TraceUmtsValueTzm : TraceBaseValueTzm, ITraceUmtsValueTzm
    {
        #region Fields
        /// <summary>
        /// Readonly and checked in the constructor, so it stays within 0 through 511 for the
        /// object's lifetime.
        /// </summary>
        private readonly short _code;
        private readonly bool _isSelected;
        #endregion

        #region Properties
        public short Code
        {
            get
            {
                return _code;
            }
        }

        public bool isSelected
        {
            get
            {
                return _isSelected;
            }
        }
        #endregion

        #region ConstructorsAndDestructors
        public TraceUmtsValueTzm(float traceValue, short code, bool isSelected) :
            base(traceValue)
        {
            // Both ends are inclusive: 0 and 511 are accepted, while -1 and 512 throw before any
            // field is assigned.
            if (!CheckValidCode(code))
            {
                throw new System.ArgumentException("Invalid Umts Code");
            }
            _code = code;
            _isSelected = isSelected;
        }
        #endregion

        #region Methods
        private bool CheckValidCode(short code)
        {
            if (code < 0 || code > 511)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds a new instance from this object's trace value, code and flag; it passes the code
        /// check, since the value was already checked here.
        /// </summary>
        protected override ITraceBaseValue CreateNew()
        {
            return new TraceUmtsValueTzm(TraceBaseValue, Code, isSelected);
        }

        /// <summary>
        /// Requires base equality first, then that the other value is a UMTS value with the same
        /// code and selection flag.
        /// </summary>
        public override bool Equals(ITraceBaseValue other)
        {
            if (!base.Equals(other))
            {
                return false;
            }
            var otherTzm = other as ITraceUmtsValueTzm;
            if (otherTzm == null)
            {
                return false;
            }
            if (otherTzm.Code != Code)
            {
                return false;
            }
            if (otherTzm.isSelected != isSelected)
            {
                return false;
            }
            return true;
        }
        #endregion
    }
}
