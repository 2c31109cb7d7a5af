/*
 * Defines a serializable antenna subtype with a default constructor and a long-name constructor.
 * Its CreateNew override returns a fresh instance of this same type.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna
{
    [Serializable]
    public class JalvanorAntenna : Antenna
    {
        public JalvanorAntenna() { }

        public JalvanorAntenna(string longname) : base(longname) { }

        protected override IAntenna CreateNew()
        {
            return new JalvanorAntenna();
        }
    }
}
