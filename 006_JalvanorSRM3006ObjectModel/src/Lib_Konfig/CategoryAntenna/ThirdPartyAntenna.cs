using System;

namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna
{
    /// <summary>
    /// Concrete antenna whose only addition is CreateNew, which makes Clone produce another
    /// ThirdPartyAntenna.
    /// </summary>
    [Serializable]
    public class ThirdPartyAntenna : Antenna
    {
        #region ctor
        /// <summary>
        /// This ctor is used for serialization.
        /// </summary>
        public ThirdPartyAntenna()
        {
        }

        /// <summary>
        /// Initializes a new instance of the ThirdPartyAntenna class.
        /// </summary>
        /// <param name="longname">long name of the antenna</param>
        public ThirdPartyAntenna(string longname) : base(longname)
        {
        }
        #endregion ctor IAntenna implementation
        /// <summary>
        /// Returns a default-built instance; Clone then overwrites all its values with those of the
        /// original.
        /// </summary>
        protected override Interfaces.IAntenna CreateNew()
        {
            return new ThirdPartyAntenna();
        }
    }
}
