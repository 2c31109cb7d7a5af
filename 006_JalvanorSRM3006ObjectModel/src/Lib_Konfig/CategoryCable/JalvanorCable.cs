using System;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryCable.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryCable
{
    /// <summary>
    /// Cable type whose only addition is that clones are created as JalvanorCable.
    /// </summary>
    [Serializable]
    public class JalvanorCable : Cable
    {
        public JalvanorCable()
        { }

        public JalvanorCable(string longname)
            : base(longname)
        {
        }

        protected override ICable CreateNew()
        {
            return new JalvanorCable();
        }
    }
}
