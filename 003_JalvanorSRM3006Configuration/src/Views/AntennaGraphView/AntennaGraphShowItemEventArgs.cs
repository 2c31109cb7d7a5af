/*
 * Bundles an antenna and its graph display settings into one event argument. The constructor sets
 * both, and both stay writable through their properties, so a receiver can read or replace either
 * one.
 */
using System;

using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;

namespace Jalvanor.SRM3006.Configuration.Views.AntennaGraphView
{
    internal class AntennaGraphShowItemEventArgs : EventArgs
    {
        private IAntenna _actualItem;
        private AntennaViewOptionsSettings _settings;

        public AntennaGraphShowItemEventArgs(IAntenna item, AntennaViewOptionsSettings settings)
        {
            ActualAntenna = item;
            Settings = settings;
        }

        public AntennaViewOptionsSettings Settings
        {
            get { return _settings; }
            set { _settings = value; }
        }

        public IAntenna ActualAntenna
        {
            get { return _actualItem; }
            set { _actualItem = value; }
        }
    }
}
