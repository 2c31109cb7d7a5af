using System;
using System.Text;
using Jalvanor.SRM3006.ObjectModel.Common;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryStandard.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.LevelUnitConverter.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;

namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryStandard
{
    /// <summary>
    /// Chart entry for a field frequency standard, mapping FrequencyPointEntry class.
    /// For the definition holds:
    /// Frequency corresponds with StartFrequency
    /// Steepness corresponds with FieldSteepness
    /// LimitValueAtStart corresponds with LimitValueAtStart
    /// </summary>
    [Serializable]
    public class FieldPointEntry : FrequencyPointEntry, IFieldPointEntryInternal
    {
        #region FieldMembers ------------------------------------------------------------------

        /// <summary>
        /// Stop Frequency value
        /// </summary>
        private double _stopFrequency;

        /// <summary>
        /// Stop Frequency unit
        /// </summary>
        private ICombinedSIUnit _stopFrequencyUnit;

        /// <summary>
        /// Exponent formula
        /// </summary>
        private FieldFrequencyFormula _formula;

        /// <summary>
        /// Optional formula value
        /// </summary>
        private float _formulaValue;

        /// <summary>
        /// Field value
        /// </summary>
        private double _fieldValue;

        /// <summary>
        /// Unit
        /// </summary>
        private ILevelUnit _fieldValueUnit;

        /// <summary>
        /// Value entered by user
        /// </summary>
        private double _valueForFrequencyRange;

        /// <summary>
        /// Unit of value entered by user
        /// </summary>
        private ILevelUnit _valueForFrequencyRangeUnit;
 
        /// <summary>
        /// Field Steepness
        /// </summary>
        private float _fieldSteepness;

        /// <summary>
        /// Field limit value at stop
        /// </summary>
        private double _limitValueAtStop;

        /// <summary>
        /// Unit
        /// </summary>
        private ILevelUnit _limitValueAtStopUnit;

        /// <summary>
        /// Field limit value at start
        /// </summary>
        private double _limitValueAtStart;

        /// <summary>
        /// Unit
        /// </summary>
        private ILevelUnit _limitValueAtStartUnit;

        /// <summary>
        /// Stored values for rollback
        /// </summary>
        private FieldPointEntryStore _store;
        #endregion

        #region Constructor -------------------------------------------------------------------

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="startFrequency">start frequency</param>
        /// <param name="startFrequencyUnit">unit</param>
        public FieldPointEntry(double startFrequency, ICombinedSIUnit startFrequencyUnit, double stopFrequency, ICombinedSIUnit stopFrequencyUnit, double valueForFrequencyRange, ILevelUnit valueForFrequencyRangeUnit, FieldFrequencyFormula formula, float formulaValue)
            : base(startFrequency, startFrequencyUnit)
        {
            // The constructor runs the full validation path, so invalid arguments throw an
            // ArgumentException before the instance is usable. RecalculateValues runs inside it
            // before any handler is attached.
            ChangeEntry(startFrequency, startFrequencyUnit, stopFrequency, stopFrequencyUnit, valueForFrequencyRange, valueForFrequencyRangeUnit, formula, formulaValue);
            // The handler is attached only after the first ChangeEntry. Any later ItemChanged
            // raised by this entry, including the one at the end of TryChangeEntry, runs
            // RecalculateValues a second time.
            this.OnItemChanged += new ItemChangedEventHandler(FieldPointEntry_OnItemChanged);
        }

        #endregion -----------------------------------------------------------------------------

        #region Private methods ---------------------------------------------------------------

        /// <summary>
        /// Method checks if the stop frequency is lower than the start frequency
        /// </summary>
        /// <param name="startFrequency">start frequency</param>
        /// <param name="startFrequencyUnit">start frequency unit</param>
        /// <param name="stopFrequency">stop frequency</param>
        /// <param name="stopFrequencyUnit">stop frequency unit</param>
        /// <returns>true, if stop frequency lower than start frequency</returns>
        private bool IsStopFrequencyLowerThanStart(double startFrequency, ICombinedSIUnit startFrequencyUnit, double stopFrequency, ICombinedSIUnit stopFrequencyUnit)
        {
            ///// Convert value
            double tempStopFrequency = SrmUnitConverter.Convert(stopFrequency, stopFrequencyUnit, startFrequencyUnit);

            ///// Stop frequency lower start frequency?
            return tempStopFrequency < startFrequency;
        }

        /// <summary>
        /// Method recalculates internal values
        /// </summary>
        private void RecalculateValues()
        {
            // The formula is reduced to a signed steepness. A multiply formula keeps FormulaValue,
            // a divide formula negates it, and None or an unknown value yields 0. With 0, both
            // limits equal the field value.
            switch (Formula)
            {
                case FieldFrequencyFormula.None:
                    _fieldSteepness = 0;
                    break;
                case FieldFrequencyFormula.MultiplyFrequencyPowerSteepness:
                    _fieldSteepness = FormulaValue;
                    break;
                case FieldFrequencyFormula.DivideFrequencyPowerSteepness:
                    _fieldSteepness = -FormulaValue;
                    break;
                default:
                    _fieldSteepness = 0;
                    break;
            }

            ///// Variables
            //// Units
            ILevelUnit internalUnit = UnitFlyweightFactory.Instance.GetLevelUnit(LevelUnitKeys.VoltPerMeter);
            // All derived values are computed in V/m over hertz. The user's frequency units affect
            // only the scaling exponent below.
            ICombinedSIUnit internalFrequencyUnit = UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.Hertz);

            //// Values
            double vStartFreqHz = SrmUnitConverter.Convert(StartFrequency, StartFrequencyUnit, internalFrequencyUnit);
            // A null stop unit is not guarded here. It is caught earlier only because
            // TryChangeEntry rejects null units before calling this method.
            double vStopFreqHz = SrmUnitConverter.Convert(StopFrequency, StopFrequencyUnit, internalFrequencyUnit);
            // Despite the Hz suffix, this is the user's field value converted to V/m.
            double vFieldValueHz = SrmUnitConverter.Convert(ValueForFrequencyRange, ValueForFrequencyRangeUnit, internalUnit);

            // The exponent depends on the stop frequency unit, because TryChangeEntry stores both
            // frequencies in that unit.
            int formulaExponent = 0;
            bool checkOk = this.GetExponentFromValueForFrequencyRange(StopFrequencyUnit, out formulaExponent);
            // For a unit other than Hz, kHz, MHz or GHz, this returns early and leaves the derived
            // fields from the previous calculation unchanged. No error is reported here.
            if (!checkOk)
            {
                return;
            }

            ///// Calculate
            //// Field Value
            double formulaValue = Math.Pow(1.0 / Math.Pow(10, formulaExponent), Steepness);
            // The entered value refers to frequencies in the stop unit, so it is rescaled to a
            // per-hertz base by (10^-exp)^steepness. For example, 10 V/m with a MHz unit (exp 6)
            // and steepness 0.5 gives 10 * 10^-3 = 0.01.
            _fieldValue = vFieldValueHz * formulaValue;
            _fieldValueUnit = internalUnit;

            //// Limit Value At Start
            _limitValueAtStart = FieldValue * Math.Pow(vStartFreqHz, Steepness);
            // Continuing the example: a start of 4 MHz gives 0.01 * (4e6)^0.5 = 0.01 * 2000 = 20
            // V/m.
            _limitValueAtStartUnit = internalUnit;

            //// Limit Value At Stop
            _limitValueAtStop = FieldValue * Math.Pow(vStopFreqHz, Steepness);
            // A negative steepness makes the limit fall with frequency. A large steepness can
            // overflow to infinity, which CheckCalculatedValues rejects.
            _limitValueAtStopUnit = internalUnit;
        }

        /// <summary>
        /// Gets the exponent needed for calculation for below a specific frequency unit.
        /// This dependency is only for standards with formula FrequencyPower.
        /// </summary>
        /// <param name="unit">The unit of the frequency range</param>
        /// <param name="exponent">Exponent is not meaningful, if return value is false</param>
        /// <returns>True, if no error occured, otherwise false</returns>
        private bool GetExponentFromValueForFrequencyRange(ICombinedSIUnit unit, out int exponent)
        {
            // On the null path the out value is 6, but callers must ignore it whenever the method
            // returns false.
            exponent = 6;
            if (unit == null)
            {
                return false;
            }

            // The comparison uses Equals against the flyweight instances, so only units from
            // UnitFlyweightFactory are recognised here.
            if (unit.Equals(UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.Hertz)))
            {
                exponent = 0;
            }
            else if (unit.Equals(UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.KiloHertz)))
            {
                exponent = 3;
            }
            else if (unit.Equals(UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.MegaHertz)))
            {
                exponent = 6;
            }
            else if (unit.Equals(UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.GigaHertz)))
            {
                exponent = 9;
            }
            else
            {
                // Any other frequency unit, even a valid one, is unsupported for the field
                // formula.
                return false;
            }

            return true;
        }

        #endregion -----------------------------------------------------------------------------

        #region IFieldPointEntry Members ------------------------------------------------------

        /// <summary>
        /// Returns true, if steepness, field value and stop frequency are equal
        /// </summary>
        /// <param name="other">element to compare with</param>
        /// <returns>true, if equal</returns>
        public bool Equals(IFieldPointEntry other)
        {
            // This is used only for the stop frequency comparison. The field value is compared in
            // V/m, not in a MHz-based unit.
            ICombinedSIUnit megaHertzUnit = UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.MegaHertz);

            ///// Steepness equal?
            if (!other.FieldSteepness.Equals(this.FieldSteepness))
            {
                // The steepness comparison is exact float equality, with no tolerance, unlike the
                // two values compared below.
                return false;
            }

            //// Field value equal?
            ILevelUnit megaHertzValueUnit = UnitFlyweightFactory.Instance.GetLevelUnit(LevelUnitKeys.VoltPerMeter);
            double valueMegaHz = SrmUnitConverter.Convert(FieldValue, FieldValueUnit, megaHertzValueUnit);
            double otherValueMegaHz = SrmUnitConverter.Convert(other.FieldValue, other.FieldValueUnit, megaHertzValueUnit);
            // The absolute tolerance is 1e-5 V/m, regardless of the magnitude of the values.
            if (Math.Abs(valueMegaHz - otherValueMegaHz) > 0.00001)
            {
                return false;
            }

            //// Stop Frequency equal?
            double stopFreqMegaHz = SrmUnitConverter.Convert(this.StopFrequency, this.StopFrequencyUnit, megaHertzUnit);
            double stopFreqOtherMegaHz = SrmUnitConverter.Convert(other.StopFrequency, other.StopFrequencyUnit, megaHertzUnit);
            // The tolerance here is 1e-5 MHz, which is 10 Hz. The start frequency, formula and
            // entered value are not compared at all.
            if (Math.Abs(stopFreqMegaHz - stopFreqOtherMegaHz) > 0.00001)
            {
                return false;
            }

            // A null other throws a NullReferenceException at the first property access.
            return true;
        }

        #region Clone -------------------------------------------------------------------------

        
        /// <summary>
        /// Return a deep copy of the entry
        /// </summary>
        /// <returns>a new independent copy</returns>
        public new object Clone()
        {
            // Rebuilding through the constructor revalidates and recomputes the values. Units are
            // shared references, since they come from the flyweight factory.
            IFieldPointEntryInternal clone = new FieldPointEntry(StartFrequency, StartFrequencyUnit, StopFrequency, StopFrequencyUnit, ValueForFrequencyRange, ValueForFrequencyRangeUnit, Formula, FormulaValue);
            // The clone keeps the same Parent as the original but is not added to any collection.
            clone.Parent = this.Parent;
            return clone;
        }

        #endregion Clone ----------------------------------------------------------------------

        #region Properties --------------------------------------------------------------------

        /// <summary>
        /// Start Frequency value
        /// </summary>
        public double StartFrequency
        {
            // After a successful change, this value is expressed in StopFrequencyUnit, because
            // TryChangeEntry converts it.
            get { return Frequency; }
        }
        /// <summary>
        /// Start Frequency unit
        /// </summary>
        public ICombinedSIUnit StartFrequencyUnit
        {
            get { return FrequencyUnit; }
        }

        /// <summary>
        /// Stop Frequency value
        /// </summary>
        public double StopFrequency
        {
            get { return _stopFrequency; }
        }

        /// <summary>
        /// Stop Frequency unit
        /// </summary>
        public ICombinedSIUnit StopFrequencyUnit
        {
            get { return _stopFrequencyUnit; }
        }

        /// <summary>
        /// Field value
        /// </summary>
        public double FieldValue
        {
            get { return _fieldValue; }  
        }

        /// <summary>
        /// Unit
        /// </summary>
        public ILevelUnit FieldValueUnit
        {
            get { return _fieldValueUnit; }
        }

        /// <summary>
        /// Field Steepness
        /// </summary>
        public float FieldSteepness
        {
            get { return _fieldSteepness; }
        }

        /// <summary>
        /// Field limit value at start
        /// </summary>
        public double LimitValueAtStart
        {
            get { return _limitValueAtStart; }
        }

        /// <summary>
        /// Unit
        /// </summary>
        public ILevelUnit LimitValueAtStartUnit
        {
            get { return _limitValueAtStartUnit; }
        }

        /// <summary>
        /// Field limit value at stop
        /// </summary>
        public double LimitValueAtStop
        {
            get { return _limitValueAtStop; }
        }

        /// <summary>
        /// Unit
        /// </summary>
        public ILevelUnit LimitValueAtStopUnit
        {
            get { return _limitValueAtStopUnit; }
        }

        /// <summary>
        /// Formula
        /// </summary>
        public FieldFrequencyFormula Formula
        {
            get { return _formula; }
        }

        /// <summary>
        /// FormulaValue
        /// </summary>
        public float FormulaValue
        {
            get { return _formulaValue; }
        }

        /// <summary>
        /// Value entered by user
        /// </summary>
        public double ValueForFrequencyRange
        {
            get { return _valueForFrequencyRange; }
        }

        /// <summary>
        /// Unit of value entered by user
        /// </summary>
        public ILevelUnit ValueForFrequencyRangeUnit
        {
            get { return _valueForFrequencyRangeUnit; }
        }

        #endregion Properties -----------------------------------------------------------------

        #endregion IFieldPointEntry Members ---------------------------------------------------

        #region IFieldPointEntryInternal Members ----------------------------------------------

        /// <summary>
        /// Field Steepness
        /// </summary>
        public float Steepness
        {
            // This is an alias of FieldSteepness, the signed value that RecalculateValues derives
            // from Formula.
            get { return _fieldSteepness; }
        }

        #region Events ------------------------------------------------------------------------

        /// <summary>
        /// Item of collection changed
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="args"></param>
        private void FieldPointEntry_OnItemChanged(object obj, ItemEventArgs args)
        {
            // This runs for ItemChanged notifications raised by this entry once the constructor
            // has subscribed.
            RecalculateValues();
        }

        #endregion Events ---------------------------------------------------------------------

        /// <summary>
        /// Changes the entry or throws exception, if error happens
        /// </summary>
        /// <param name="startFrequency">start frequency</param>
        /// <param name="startFrequencyUnit">unit</param>
        public void ChangeEntry(double startFrequency, ICombinedSIUnit startFrequencyUnit, double stopFrequency, ICombinedSIUnit stopFrequencyUnit, double valueForFrequencyRange, ILevelUnit valueForFrequencyRangeUnit, FieldFrequencyFormula formula, float formulaValue)
        {
            if (!TryChangeEntry(startFrequency, startFrequencyUnit, stopFrequency, stopFrequencyUnit, valueForFrequencyRange, valueForFrequencyRangeUnit,
                                        formula, formulaValue))
            {
                // The message is whatever TryChangeEntry last stored in LastError.
                throw new ArgumentException(GetLastError());
            }
        }

        /// <summary>
        /// Changes the entry if possible, returns false otherwise
        /// </summary>
        /// <param name="startFrequency">startFrequency</param>
        /// <param name="startFrequencyUnit">startFrequencyUnit</param>
        /// <param name="stopFrequency">stopFrequency</param>
        /// <param name="stopFrequencyUnit">stopFrequencyUnit</param>
        /// <param name="valueForFrequencyRange">valueForFrequencyRange</param>
        /// <param name="valueForFrequencyRangeUnit">valueForFrequencyRangeUnit</param>
        /// <param name="formula">formula</param>
        /// <param name="formulaValue">formulaValue</param>
        public bool TryChangeEntry(double startFrequency, ICombinedSIUnit startFrequencyUnit,
                                        double stopFrequency, ICombinedSIUnit stopFrequencyUnit,
                                        double valueForFrequencyRange, ILevelUnit valueForFrequencyRangeUnit,
                                        FieldFrequencyFormula formula, float formulaValue)
        {
             // The public overload always raises ItemChanged on success. Only the rollback path
             // passes false.
             return TryChangeEntry(startFrequency, startFrequencyUnit,
                                           stopFrequency, stopFrequencyUnit,
                                           valueForFrequencyRange, valueForFrequencyRangeUnit,
                                           formula, formulaValue, true);
        }

        /// <summary>
        /// Changes the entry if possible, returns false otherwise
        /// </summary>
        /// <param name="startFrequency">startFrequency</param>
        /// <param name="startFrequencyUnit">startFrequencyUnit</param>
        /// <param name="stopFrequency">stopFrequency</param>
        /// <param name="stopFrequencyUnit">stopFrequencyUnit</param>
        /// <param name="valueForFrequencyRange">valueForFrequencyRange</param>
        /// <param name="valueForFrequencyRangeUnit">valueForFrequencyRangeUnit</param>
        /// <param name="formula">formula</param>
        /// <param name="formulaValue">formulaValue</param>
        /// <param name="FireItemChanged">if true, ItemChanged event is fired</param>
        public bool TryChangeEntry(double startFrequency, ICombinedSIUnit startFrequencyUnit,
                                        double stopFrequency, ICombinedSIUnit stopFrequencyUnit,
                                        double valueForFrequencyRange, ILevelUnit valueForFrequencyRangeUnit,
                                        FieldFrequencyFormula formula, float formulaValue,
                                        bool FireItemChanged)
        {
            ///// Leaf classes need to check for null, inner classes assert
            // Null valid?
            if (startFrequencyUnit == null || stopFrequencyUnit == null || valueForFrequencyRangeUnit == null)
            {
                // No field has been modified yet, so a false return here leaves the entry
                // untouched.
                LastError = LanguagePicker.Instance.GetValueForID("ID_NullUnitNotAllowed");
                return false;
            }

            //// Stop frequency lower than start frequency?
            if (IsStopFrequencyLowerThanStart(startFrequency, startFrequencyUnit,
                                              stopFrequency, stopFrequencyUnit))
            {
                // The comparison converts stop into the start unit, so 1 GHz vs 500 MHz is ordered
                // correctly. An equal start and stop frequency is allowed.
                LastError = LanguagePicker.Instance.GetValueForID("ID_LowFrequencyHigherThanHighFrequency");
                return false;
            }

            //// Frequency below zero?
            if (startFrequency <= 0 || stopFrequency <= 0)
            {
                // Zero is rejected as well as negatives, because Math.Pow(0, negative steepness)
                // would be infinite.
                LastError = LanguagePicker.Instance.GetValueForID("ID_FrequencyValueLowerZero");
                return false;
            }
            
            //// Start frequency and stop frequency in the same unit
            double newStartFreqInStopFreqUnit = SrmUnitConverter.Convert(startFrequency, startFrequencyUnit, stopFrequencyUnit);

            //// Nothing to do, if the new values equal the current ones
            if (CheckIfNewValuesAreDifferent(newStartFreqInStopFreqUnit, stopFrequencyUnit, stopFrequency, stopFrequencyUnit, valueForFrequencyRange, valueForFrequencyRangeUnit,
                                        formula, formulaValue))
            {
                // Despite its name, CheckIfNewValuesAreDifferent returns true when everything is
                // equal. In that case the call succeeds with no recalculation and no event.
                return true;
            }

            ///// Store old values for rollback
            StoreOldValues();

            ///// Set new values
            //// Start frequency unit in stop frequency unit (needed for calculation of fieldvalues)
            if (startFrequencyUnit != stopFrequencyUnit)
            {
                // The start frequency is stored in the stop unit so that a single exponent applies
                // to both ends of the range.
                startFrequency = newStartFreqInStopFreqUnit;            
            }

            //// Start Frequency
            SetStartFrequency(startFrequency, stopFrequencyUnit);

            //// Stop frequency
            _stopFrequency = stopFrequency;
            // From this point the entry is partly modified. Every failure path below must call
            // RestoreOldValues.
            _stopFrequencyUnit = stopFrequencyUnit;

            //// Formula
            _formula = formula;
            _formulaValue = formulaValue;
            
            // This runs after the frequencies and formula are set, so a rejected value rolls all
            // of them back.
            if (!TryChangeValueForFrequencyRange(valueForFrequencyRange, valueForFrequencyRangeUnit))
            {
                // Rollback calls TryChangeEntry with FireItemChanged false. This overwrites _store
                // and recomputes the old values without any event.
                RestoreOldValues();
                // LastError is set after the restore, so any message the nested call leaves is
                // overwritten by this one.
                LastError = LanguagePicker.Instance.GetValueForID("ID_InvalidValueForFrequencyRange");
                return false;
            }

            ///// Recalculate
            RecalculateValues();

            //// Check if the result is ok
            if (!CheckCalculatedValues())
            {
                RestoreOldValues();
                // This replaces the more specific message that CheckCalculatedValues has just
                // stored.
                LastError = LanguagePicker.Instance.GetValueForID("ID_ErrorInStandardCalculation");
                return false;
            }

            ///// Fire event
            if (FireItemChanged)
            {
                // This triggers the subscribed handler, so RecalculateValues runs again on the
                // values just committed.
                NotifyItemChanged(this, new ItemEventArgs(this));
            }
            return true;
        }

        /// <summary>
        /// Field value
        /// </summary>
        /// <param name="valueForFrequencyRange">valueForFrequencyRange</param>
        /// <param name="valueForFrequencyRangeUnit">valueForFrequencyRangeUnit</param>
        private bool TryChangeValueForFrequencyRange(double valueForFrequencyRange, ILevelUnit valueForFrequencyRangeUnit)
        {
            ///// Value only possible above 0
            double valueForFrequencyRangeInAPerM = SrmUnitConverter.Convert(valueForFrequencyRange, valueForFrequencyRangeUnit, UnitFlyweightFactory.Instance.GetLevelUnit(LevelUnitKeys.AmperePerMeter));
            // The sign is checked after conversion to A/m, so zero and negatives are rejected in
            // any input unit. The entered value and unit are stored unconverted.
            if (valueForFrequencyRangeInAPerM <= 0)
            {
                ///// Value lower zero
                return false;
            }
            _valueForFrequencyRange = valueForFrequencyRange;
            _valueForFrequencyRangeUnit = valueForFrequencyRangeUnit;
            return true;
        }

        /// <summary>
        /// Checks if the calculated values are OK.
        /// If one value isn't, false will be returned.
        /// </summary>
        /// <returns>true, if everything is ok</returns>
        private bool CheckCalculatedValues()
        {
            // Each derived value must be finite. NaN or infinity can arise from overflow in
            // Math.Pow.
            if (!CheckDoubleValue(FieldValue))
            {
                LastError = LanguagePicker.Instance.GetValueForID("ID_InternalComputationErrorForFieldPoint");
                return false;
            }

            if (!CheckDoubleValue(LimitValueAtStart))
            {
                LastError = LanguagePicker.Instance.GetValueForID("ID_InternalComputationErrorForFieldPoint");
                return false;
            }

            if (!CheckDoubleValue(LimitValueAtStop))
            {
                LastError = LanguagePicker.Instance.GetValueForID("ID_InternalComputationErrorForFieldPoint");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Checks if a double value is NaN or infinity.
        /// True is returned, if number is ok, if e.g. NaN false
        /// is returned
        /// </summary>
        /// <param name="value">to check</param>
        /// <returns>false, if value is NaN or infinity</returns>
        private bool CheckDoubleValue(double value)
        {
            if (double.IsInfinity(value))
            {
                return false;
            }

            if (double.IsNaN(value))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Checks if a float value is NaN or infinity.
        /// True is returned, if number is ok, if e.g. NaN false
        /// is returned
        /// </summary>
        /// <param name="value">to check</param>
        /// <returns>false, if value is NaN or infinity</returns>
        private bool CheckFloatValue(float value)
        {
            if (float.IsInfinity(value))
            {
                return false;
            }

            if (float.IsNaN(value))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Restores old values
        /// </summary>
        private void RestoreOldValues()
        {
            // If no snapshot has been taken yet, nothing can be restored and the entry is left as
            // it is.
            if (_store == null)
            {
                return;
            }

            _store.RestoreEntry(this);
        }

        /// <summary>
        /// Stores old values
        /// </summary>
        private void StoreOldValues()
        {
            // A fresh snapshot is taken on every change, so only the most recent state before the
            // change can be restored.
            _store = new FieldPointEntryStore(this);
        }

        /// <summary>
        /// Checks if the new values equal the current values
        /// </summary>
        /// <param name="startFrequency"></param>
        /// <param name="startFrequencyUnit"></param>
        /// <param name="stopFrequency"></param>
        /// <param name="stopFrequencyUnit"></param>
        /// <param name="valueForFrequencyRange"></param>
        /// <param name="valueForFrequencyRangeUnit"></param>
        /// <param name="formula"></param>
        /// <param name="formulaValue"></param>
        /// <returns>true, if all values are equal</returns>
        private bool CheckIfNewValuesAreDifferent(double startFrequency, ICombinedSIUnit startFrequencyUnit,
                                        double stopFrequency, ICombinedSIUnit stopFrequencyUnit,
                                        double valueForFrequencyRange, ILevelUnit valueForFrequencyRangeUnit,
                                        FieldFrequencyFormula formula, float formulaValue)
        {
            // The comparisons are exact. A value equivalent in another unit, such as 1000 kHz vs 1
            // MHz, counts as different and triggers a full change.
            if (startFrequency != StartFrequency)
            {
                return false;
            }

            // The caller passes the stop unit here, since the start frequency was already
            // converted into it.
            if (startFrequencyUnit != StartFrequencyUnit)
            {
                return false;
            }

            if (stopFrequency != StopFrequency)
            {
                return false;
            }

            if (stopFrequencyUnit != StopFrequencyUnit)
            {
                return false;
            }

            if (valueForFrequencyRange != ValueForFrequencyRange)
            {
                return false;
            }

            if (valueForFrequencyRangeUnit != ValueForFrequencyRangeUnit)
            {
                return false;
            }

            if (formula != Formula)
            {
                return false;
            }

            if (formulaValue != FormulaValue)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Sets the start frequency to a new value
        /// </summary>
        /// <param name="startFrequency">new start frequency</param>
        /// <param name="startFrequencyUnit">new start frequency unit</param>
        private void SetStartFrequency(double startFrequency, ICombinedSIUnit startFrequencyUnit)
        {
            IFrequencyPointEntryInternalFieldPoint tempEntry = this;
            // The call goes through the internal interface with false, so the base change raises
            // no ItemChanged of its own. This class raises a single event at the end.
            tempEntry.ChangeFrequencyValue(startFrequency, startFrequencyUnit, false);
        }
        #endregion
    }
}
