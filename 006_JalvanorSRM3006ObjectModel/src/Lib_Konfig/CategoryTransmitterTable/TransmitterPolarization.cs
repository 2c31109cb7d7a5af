/*
 * Polarization of a transmitter; NO_PARA, the first value, is the default.
 */
using System;

namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryTransmitterTable
{
    [Serializable]
    public enum TransmitterPolarization { NO_PARA, HORIZONTAL, VERTICAL }
}
