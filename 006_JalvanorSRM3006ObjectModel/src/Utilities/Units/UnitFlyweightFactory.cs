/*
 * Hands out shared unit objects, one per unit class, for enum keys or for unit strings. Each Get
 * method builds a fresh candidate for its key, looks it up in the list for that unit family, and
 * either caches and returns the candidate or returns the equal element cached earlier. Each
 * FromString method runs every value of its enum through the matching Get method and compares the
 * unit's ToString case-insensitively, so a lookup also fills the cache. The lists belong to the
 * one instance reached through Instance, so every caller shares the same cache.
 */
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.ActivityUnit;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.ActivityUnit.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.AntennaFactorConverter;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.AntennaFactorConverter.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CableAttenuationFactorUnit;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CableAttenuationFactorUnit.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.ExternalDeviceAttenuationFactorUnit;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.ExternalDeviceAttenuationFactorUnit.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.LevelUnitConverter;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.LevelUnitConverter.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.SoundLevelUnit;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.SoundLevelUnit.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.TimeConverter.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalvanor.SRM3006.ObjectModel.Utilities.Units
{
    [Serializable]
    public class UnitFlyweightFactory
    {

        /// <summary>
        /// One cache list per unit family; each Get method reads and appends only its own list, and
        /// nothing removes entries.
        /// </summary>
        private readonly List<ICombinedSIUnit> _combinedSiUnits;
        private readonly List<IUnitAntennaFactor> _antennaFactorUnits;
        private readonly List<ILevelUnit> _levelUnits;
        private readonly List<IUnitCableAttenuationFactor> _cableAttenuationUnits;

        private readonly List<IUnitExternalDeviceAttenuationFactor> _externalDeviceAttenuationUnits;
        private readonly List<IActivityUnit> _activityUnits;
        private readonly List<ISoundLevelUnit> _soundLevelUnits;
        /// <summary>
        /// Holds the shared instance; it stays null until Instance is first read.
        /// </summary>
        private static UnitFlyweightFactory _instance;

        /// <summary>
        /// Private, so Instance is the only way to obtain a factory and its caches.
        /// </summary>
        private UnitFlyweightFactory()
        {
            _combinedSiUnits = new List<ICombinedSIUnit>();
            _antennaFactorUnits = new List<IUnitAntennaFactor>();
            _levelUnits = new List<ILevelUnit>();
            _cableAttenuationUnits = new List<IUnitCableAttenuationFactor>();
            _externalDeviceAttenuationUnits = new List<IUnitExternalDeviceAttenuationFactor>();
            _activityUnits = new List<IActivityUnit>();
            _soundLevelUnits = new List<ISoundLevelUnit>();
        }

        public static UnitFlyweightFactory Instance
        {
            get
            {
                // The factory is created on first access, and every later read returns that same
                // object and its filled lists.
                if (_instance == null)
                {
                    _instance = new UnitFlyweightFactory();
                }
                return _instance;
            }
        }

        /// <returns><see cref="ICombinedSIUnit"/></returns>
        public ICombinedSIUnit GetCombinedSIUnit(CombinedSIUnitKeys key)
        {
            // Stays null when the key matches no case below, and that null then goes through the
            // cache like any unit.
            ICombinedSIUnit combinedSiUnit = null;

            switch (key)
            {
                case CombinedSIUnitKeys.GigaHertz:
                    combinedSiUnit = new CombinedSIUnit(new UnitHertz(), SIPraefix.Giga);
                    break;
                case CombinedSIUnitKeys.KiloHertz:
                    combinedSiUnit = new CombinedSIUnit(new UnitHertz(), SIPraefix.Kilo);
                    break;
                case CombinedSIUnitKeys.MegaHertz:
                    combinedSiUnit = new CombinedSIUnit(new UnitHertz(), SIPraefix.Mega);
                    break;
                case CombinedSIUnitKeys.Hertz:
                    combinedSiUnit = new CombinedSIUnit(new UnitHertz(), SIPraefix.None);
                    break;
            }

            // Contains and IndexOf use the list's default equality. Whether a new CombinedSIUnit
            // built for an already used key counts as equal to the cached one depends on
            // CombinedSIUnit's own equality, which decides whether the cached instance is reused.
            if (_combinedSiUnits.Contains(combinedSiUnit) == false)
            {
                _combinedSiUnits.Add(combinedSiUnit);
                return combinedSiUnit;
            }
            // The candidate is equal to a cached element, so the element cached first is returned
            // and the candidate is discarded.
            int index = _combinedSiUnits.IndexOf(combinedSiUnit);
            return _combinedSiUnits[index];
        }

        public ICombinedTimeSIUnit GetCombinedTimeSIUnit(CombinedTimeSIUnitKeys key)
        {
            return null;

        }

        /// <returns><see cref="ILevelUnit"/></returns>
        public ILevelUnit GetLevelUnit(LevelUnitKeys key)
        {
            // An unmatched key leaves null here; List<T> accepts null, so the first such call
            // caches a null and later ones find it and return null as well.
            ILevelUnit levelUnit = null;
            switch (key)
            {
                case LevelUnitKeys.AmperePerMeter:
                    levelUnit = new UnitAmperePerMeter();
                    break;
                case LevelUnitKeys.DezibelAmperePerMeter:
                    levelUnit = new UnitDezibelAmperePerMeter();
                    break;
                case LevelUnitKeys.DezibelMicroWattVoltPerMeter:
                    levelUnit = new UnitDezibelMicroWattVoltPerMeter();
                    break;
                case LevelUnitKeys.DezibelMilliWattVoltPerMeter:
                    levelUnit = new UnitDezibelMilliWattVoltPerMeter();
                    break;
                case LevelUnitKeys.DezibelVoltPerMeter:
                    levelUnit = new UnitDezibelVoltPerMeter();
                    break;
                case LevelUnitKeys.UnitWattPerSquareMeter:
                    levelUnit = new UnitWattPerSquareMeter();
                    break;
                case LevelUnitKeys.VoltPerMeter:
                    levelUnit = new UnitVoltPerMeter();
                    break;
                case LevelUnitKeys.WattPerSquareCentimeter:
                    levelUnit = new UnitWattPerSquareCentimeter();
                    break;
                // UnitRawValue is also created for activity and sound keys; each family list
                // caches its own separate instance.
                case LevelUnitKeys.RawValue:
                    levelUnit = new UnitRawValue();
                    break;
                case LevelUnitKeys.Ampere:
                    levelUnit = new UnitAmpere();
                    break;
                case LevelUnitKeys.Volt:
                    levelUnit = new UnitVolt();
                    break;
            }

            // If the default equality reaches LevelUnit.Equals, which compares only concrete
            // types, two UnitAmperePerMeter objects count as equal. A repeat request for
            // AmperePerMeter then returns the first cached object.
            if (_levelUnits.Contains(levelUnit) == false)
            {
                _levelUnits.Add(levelUnit);
                return levelUnit;
            }
            int index = _levelUnits.IndexOf(levelUnit);
            return _levelUnits[index];
        }

        public IActivityUnit GetActivityUnit(ActivityUnitKeys key)
        {
            // Same pattern as GetLevelUnit; ActivityUnit.Equals compares concrete types and
            // returns false for null.
            IActivityUnit activityUnit = null;

            switch (key)
            {                
                case ActivityUnitKeys.DezibelMicroVolt:
                    activityUnit = new DezibelMicroVolt();
                    break;
                case ActivityUnitKeys.DezibelMilliVolt:
                    activityUnit = new DezibelMilliVolt();
                    break;
                case ActivityUnitKeys.DezibelMilliwatt:
                    activityUnit = new DezibelMilliwatt();
                    break;
                case ActivityUnitKeys.DezibelVolt:
                    activityUnit = new DezibelVolt();
                    break;
                case ActivityUnitKeys.RawValue:
                    activityUnit = new UnitRawValue();
                    break;                
            }

            // When the default equality reaches that type comparison, each concrete activity class
            // is cached once, on its first request.
            if (_activityUnits.Contains(activityUnit) == false)
            {
                _activityUnits.Add(activityUnit);
                return activityUnit;
            }
            int index = _activityUnits.IndexOf(activityUnit);
            return _activityUnits[index];
        }




        /// <returns><see cref="IUnitAntennaFactor"/></returns>
        public IUnitAntennaFactor GetAntennaFactorUnit(AntennaFactorUnitKeys key)
        {
            // Only two keys are handled; any other key yields null, and that null is cached and
            // returned.
            IUnitAntennaFactor antennaFactorUnit = null;
            switch (key)
            {
                case AntennaFactorUnitKeys.DezibelIsotropic:
                    antennaFactorUnit = new UnitDezibelIsotropic();
                    break;
                case AntennaFactorUnitKeys.DezibelPerMeter:
                    antennaFactorUnit = new UnitDezibelPerMeter();
                    break;
            }

            // The list is searched in insertion order, so the first equal element found is the one
            // returned.
            if (_antennaFactorUnits.Contains(antennaFactorUnit) == false)
            {
                _antennaFactorUnits.Add(antennaFactorUnit);
                return antennaFactorUnit;
            }
            int index = _antennaFactorUnits.IndexOf(antennaFactorUnit);
            return _antennaFactorUnits[index];
        }



        public IUnitCableAttenuationFactor GetCableAttenuationUnit(CableFactorUnitKeys key)
        {
            // Dezibel is the only handled key; any other value leaves null.
            IUnitCableAttenuationFactor cableUnit = null;
            switch (key)
            {
                case CableFactorUnitKeys.Dezibel:
                    cableUnit = new UnitCableAttenuationFactorDezibel();
                    break;
            }

            // Same caching step as the other families, applied to the cable attenuation list.
            if (_cableAttenuationUnits.Contains(cableUnit) == false)
            {
                _cableAttenuationUnits.Add(cableUnit);
                return cableUnit;
            }
            int index = _cableAttenuationUnits.IndexOf(cableUnit);
            return _cableAttenuationUnits[index];
        }

        public IUnitExternalDeviceAttenuationFactor GetExternalDeviceAttenuationUnit(ExternalDeviceFactorUnitKeys key)
        {
            // Dezibel is the only handled key; any other value leaves null.
            IUnitExternalDeviceAttenuationFactor externalDeviceUnit = null;
            switch (key)
            {
                case ExternalDeviceFactorUnitKeys.Dezibel:
                    externalDeviceUnit = new UnitExternalDeviceAttenuationFactorDezibel();
                    break;
            }

            // Same caching step, applied to the external device attenuation list.
            if (_externalDeviceAttenuationUnits.Contains(externalDeviceUnit) == false)
            {
                _externalDeviceAttenuationUnits.Add(externalDeviceUnit);
                return externalDeviceUnit;
            }
            int index = _externalDeviceAttenuationUnits.IndexOf(externalDeviceUnit);
            return _externalDeviceAttenuationUnits[index];
        }

        /// <summary>
        /// Tries the keys in the order Enum.GetValues returns them and stops at the first unit
        /// whose text matches. Every key tried before that is pushed through GetCombinedSIUnit and
        /// so ends up cached.
        /// </summary>
        public ICombinedSIUnit GetCombinedSIUnitFromString(string unitString)
        {
            foreach (CombinedSIUnitKeys key in Enum.GetValues(typeof(CombinedSIUnitKeys)))
            {
                var combinedSiUnit = GetCombinedSIUnit(key);

                // Both sides are upper-cased, so the match ignores case; a null unitString throws
                // on the first iteration instead of returning null.
                if (combinedSiUnit.ToString().ToUpper() == unitString.ToUpper())
                {
                    return combinedSiUnit;
                }
            }
            // Reached when no key's unit text equals unitString, including when it is empty.
            return null;
        }

        /// <summary>
        /// Same search as GetCombinedSIUnitFromString, over the antenna factor keys.
        /// </summary>
        public IUnitAntennaFactor GetAntennaFactorUnitFromString(string unitString)
        {
            foreach (AntennaFactorUnitKeys key in Enum.GetValues(typeof(AntennaFactorUnitKeys)))
            {
                IUnitAntennaFactor adjustUnit = GetAntennaFactorUnit(key);

                if (adjustUnit.ToString().ToUpper() == unitString.ToUpper())
                {
                    return adjustUnit;
                }
            }
            return null;
        }

        /// <summary>
        /// Same search over the cable attenuation keys.
        /// </summary>
        public IUnitCableAttenuationFactor GetCableAttenuationUnitFromString(string unitString)
        {
            foreach (CableFactorUnitKeys key in Enum.GetValues(typeof(CableFactorUnitKeys)))
            {
                IUnitCableAttenuationFactor adjustUnit = GetCableAttenuationUnit(key);

                if (adjustUnit.ToString().ToUpper() == unitString.ToUpper())
                {
                    return adjustUnit;
                }
            }
            return null;
        }

        /// <summary>
        /// Same search over the external device attenuation keys.
        /// </summary>
        public IUnitExternalDeviceAttenuationFactor GetExternalDeviceAttenuationUnitFromString(string unitString)
        {
            foreach (ExternalDeviceFactorUnitKeys key in Enum.GetValues(typeof(ExternalDeviceFactorUnitKeys)))
            {
                IUnitExternalDeviceAttenuationFactor externalDeviceUnit = GetExternalDeviceAttenuationUnit(key);

                if (externalDeviceUnit.ToString().ToUpper() == unitString.ToUpper())
                {
                    return externalDeviceUnit;
                }
            }
            return null;
        }

        /// <summary>
        /// Runs each level key through GetLevelUnit, so the unit returned is the cached shared
        /// instance.
        /// </summary>
        public ILevelUnit GetLevelUnitFromString(string unitString)
        {
            foreach (LevelUnitKeys key in Enum.GetValues(typeof(LevelUnitKeys)))
            {
                ILevelUnit levelUnit = GetLevelUnit(key);

                // Example: "a/m" upper-cases to "A/M", which equals "A/m".ToUpper() from
                // UnitAmperePerMeter, so the cached ampere-per-meter unit is returned.
                if (levelUnit.ToString().ToUpper() == unitString.ToUpper())
                {
                    return levelUnit;
                }
            }
            return null;
        }

        /// <summary>
        /// Runs each activity key through GetActivityUnit and returns the first cached unit whose
        /// text matches.
        /// </summary>
        public IActivityUnit GetActivityUnitFromString(string unitString)
        {
            foreach (ActivityUnitKeys key in Enum.GetValues(typeof(ActivityUnitKeys)))
            {
                IActivityUnit activityUnit = GetActivityUnit(key);

                // Example: "DBUV" matches DezibelMicroVolt, whose "dBuV" upper-cases to "DBUV".
                if (activityUnit.ToString().ToUpper() == unitString.ToUpper())
                {
                    return activityUnit;
                }
            }
            return null;
        }


        /// <summary>
        /// Sound units are handed out the same way; SoundLevelUnit.Equals compares concrete types,
        /// so equal candidates resolve to the first cached one.
        /// </summary>
        public ISoundLevelUnit GetSoundLevelUnit(SoundLevelUnitKeys key)
        {
            ISoundLevelUnit soundLevelUnit = null;


            switch (key)
            {
                case SoundLevelUnitKeys.A:
                    soundLevelUnit = new UnitA();
                    break;
                case SoundLevelUnitKeys.DezibelA:
                    soundLevelUnit = new UnitDezibelA();
                    break;
                // The key names RawValue in the sound enum, and the instance cached here is
                // separate from those in the level and activity lists.
                case SoundLevelUnitKeys.RawValue:
                    soundLevelUnit = new UnitRawValue();
                    break;
            }


            // An unmatched key reaches this point as null and is cached once like the others.
            if (_soundLevelUnits.Contains(soundLevelUnit) == false)
            {
                _soundLevelUnits.Add(soundLevelUnit);
                return soundLevelUnit;
            }
            int index = _soundLevelUnits.IndexOf(soundLevelUnit);
            return _soundLevelUnits[index];
        }
        /// <summary>
        /// Same case-insensitive search over the sound level keys.
        /// </summary>
        public ISoundLevelUnit GetSoundLevelUnitFromString(string unitString)
        {
            foreach (SoundLevelUnitKeys key in Enum.GetValues(typeof(SoundLevelUnitKeys)))
            {
                ISoundLevelUnit soundLevelUnit = GetSoundLevelUnit(key);

                // Example: "dba" upper-cases to "DBA", equal to UnitDezibelA's "dBA".ToUpper(), so
                // that cached unit is returned.
                if (soundLevelUnit.ToString().ToUpper() == unitString.ToUpper())
                {
                    return soundLevelUnit;
                }
            }
            // No sound level unit's text matched the given string.
            return null;
        }
    }
}
