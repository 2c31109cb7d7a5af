/*
 * Holds a fixed on/off switch for each of eight library categories and lets callers read them and
 * count how many are on. The flags live in private static fields that the static constructor sets
 * once. Every property only returns its field, and no member changes a flag afterwards, so all
 * reads in a process see the same values. ActiveCount gets its result by testing each flag in
 * turn.
 */
namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig
{
    /// <summary>
    /// Container for informations is a category is activated.
    /// 
    /// It is now possible to deactivate some or all categories. Since the fields are 
    /// defined static it is not possible to import and export this class.
    /// 
    /// </summary>
    public static class Categories
    {  
        #region Fields
        private static bool _antennaActivated;
        private static bool _cableActivated;
        private static bool _servicetableActivated;
        private static bool _externalDeviceActivated;
        private static bool _standardActivated;
        private static bool _transmitterTableActivated;
        private static bool _setupActivated;
        private static bool _measurementRoutineActivated;
       
        #endregion

        #region Constructors

        /// <summary>
        /// The runtime runs this once, before any member is first used, so callers need no setup
        /// call or particular call order.
        /// </summary>
        static Categories()
        {
            _transmitterTableActivated = false;

            // With these values antenna, cable, service table and external device are on, and the
            // other four categories are off.
            _antennaActivated = true;
            _cableActivated = true;
            _servicetableActivated = true;
            _externalDeviceActivated = true;
            _standardActivated = false;
            _transmitterTableActivated = false;
            _setupActivated = false;
            _measurementRoutineActivated = false;
        }

        #endregion

        #region Properties



        /// <summary>
        /// Each property is get-only and returns its flag unchanged.
        /// </summary>
        public static bool ExternalDeviceActivated
        {
            get { return _externalDeviceActivated; }
        }
        public static bool TransmitterTableActivated
        {
            get { return _transmitterTableActivated; }
        }

        public static bool AntennaActivated
        {
            get { return _antennaActivated; }
        }

        public static bool CableActivated
        {
            get { return _cableActivated; }
        }

        public static bool StandardActivated
        {
            get { return _standardActivated; }
        }

        public static bool ServicetableActivated
        {
            get { return _servicetableActivated; }
        }

        public static bool SetupActivated
        {
            get { return _setupActivated; }
        }
        public static bool MeasurementRoutineActivated
        {
            get { return _measurementRoutineActivated; }
        }

        /// <summary>
        /// Gets the number of activated categories.
        /// </summary>
        /// <value>
        /// The active count.
        /// </value>
        public static int ActiveCount
        {
            get
            {
                // Adds one for each true flag, so the result lies between 0 and 8. With the values
                // set in the static constructor it is 4: antenna, cable, external device and
                // service table.
                int count = 0;
                if (_antennaActivated)
                    count++;
                if (_cableActivated)
                    count++;
                if (_externalDeviceActivated)
                    count++;
                if (_standardActivated)
                    count++;
                if (_servicetableActivated)
                    count++;
                if (_transmitterTableActivated)
                    count++;
                if (_setupActivated)
                    count++;
                if (_measurementRoutineActivated)
                    count++;
                return count;
            }
        }
        #endregion
    }
}
