/*
 * Lists the external device kinds. ANT_HANDLE is 0, so it is the default value.
 */
using System;

namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryExternalDevice
{
    [Serializable]
    public enum ExternalDeviceType
    {
        ANT_HANDLE,
        FILTER,
        ATTENUATOR,
        PREAMP
    }
}
