using System;
using System.Windows.Forms;

using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryExternalDevice;

namespace Jalvanor.SRM3006.Configuration.Views
{
    /// <summary>
    /// Item list for bindingsource of device type combobox of lib externaldevice view
    /// </summary>
    public class ExternalDeviceTypeItemList : ComboBoxItemList<Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryExternalDevice.ExternalDeviceType>
    {
        /// <summary>
        /// Lists every ExternalDeviceType value; the key string goes to the base list together with
        /// the values.
        /// </summary>
        public ExternalDeviceTypeItemList()
            : base(Enum.GetValues(typeof(Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryExternalDevice.ExternalDeviceType)), "ID_ExternalDeviceType")
        {
                // empty constructor
        }
    }
}
