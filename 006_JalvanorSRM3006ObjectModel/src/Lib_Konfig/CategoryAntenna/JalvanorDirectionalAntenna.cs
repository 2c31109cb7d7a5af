/*
 * Concrete antenna type that adds no data of its own; its CreateNew override hands the base
 * Antenna class a fresh instance of this same type.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna
{
    [Serializable]
    public class JalvanorDirectionalAntenna : Antenna
    {
        public JalvanorDirectionalAntenna()
        {
        }

        public JalvanorDirectionalAntenna(string longname) : base(longname)
        {
        }
        protected override IAntenna CreateNew()
        {
            return new JalvanorDirectionalAntenna();
        }
    }
}
