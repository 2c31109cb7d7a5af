/*
 * Carries a standard together with the level unit it should be displayed in, so that a show
 * request can pass through an event filter and reach the view as one argument. Either value may be
 * null, and the presenter sends null for both to clear the display.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryStandard.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.LevelUnitConverter.Interfaces;

namespace Jalvanor.SRM3006.Configuration.Views.Standard
{
    #region Enums and EventArgsClasses

    class StandardShowItemEventArgs : EventArgs
    {
        private IStandard _shownStandard;
        private ILevelUnit _shownLimitValueAtStartUnit;

        public StandardShowItemEventArgs(IStandard shownStandard, ILevelUnit shownLimitValueAtStartUnit )
        {
            ShownStandard = shownStandard;
            ShownLimitValueAtStartUnit = shownLimitValueAtStartUnit; 
        }

        public IStandard ShownStandard
        {
            get { return _shownStandard; }
            set { _shownStandard = value; }
        }

        public ILevelUnit ShownLimitValueAtStartUnit
        {
            get { return _shownLimitValueAtStartUnit; }
            set { _shownLimitValueAtStartUnit = value; }
        }
        
    }

    #endregion
}
