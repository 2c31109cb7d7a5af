/*
 * Event data naming an antenna and the calibration point entry that changed on it. Both are set
 * through the public setters in the constructor, and handlers may replace them afterwards.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna.Interfaces;

namespace Jalvanor.SRM3006.Configuration.Views.AntennaDataViewOptionsView
{
    class AntennaDVOShowItemEventArgs : EventArgs
    {
        private IAntenna _item;

        private IAntennaCalibrationPointEntry _changedEntry;

        public AntennaDVOShowItemEventArgs(IAntenna antenna, IAntennaCalibrationPointEntry changedEntry)
        {
            Item = antenna;
            ChangedEntry = changedEntry;
        }

        public IAntenna Item
        {
            get { return _item; }
            set { _item = value; }
        }
        public IAntennaCalibrationPointEntry ChangedEntry
        {
            get { return _changedEntry; }
            set { _changedEntry = value; }
        }
    }
}
