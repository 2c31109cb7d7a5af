/*
 * Concrete cable type with no extra data; CreateNew returns a ThirdPartyCable, so Cable.Clone
 * produces a copy of this same type.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryCable.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryCable
{
    [Serializable]
    public class ThirdPartyCable : Cable
    {
        public ThirdPartyCable()
        {
        }

        public ThirdPartyCable(string longname) : base(longname)
        {
        }
        protected override ICable CreateNew()
        {
            return new ThirdPartyCable();
        }
    }
}
