/*
 * Abstract long-name item base that adds the CreateNew factory, so each derived device type
 * decides which concrete type its copies use.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Common;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryExternalDevice.Interfaces;


namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryExternalDevice
{
    [Serializable]
    public abstract class ExternalDeviceBase : ItemLongNameBase
    {
        protected abstract IExternalDevice CreateNew();

        public ExternalDeviceBase(string longname) : base(longname)
        {
        }
    }
}
