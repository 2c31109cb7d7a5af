/*
 * Stores one step of a measurement sequence: a setup name, a storing condition with its measure
 * time and run count, an auto-next step and a short text. The public properties only read these
 * values; changes go through the explicit ISetupSequenceEntryInternal members. Each setter calls a
 * Change method, which calls its Try method and throws ArgumentException with LastError when that
 * returns false. The Try methods return true without notifying when nothing changes, and raise
 * NotifyItemChanged only after storing a new value. Condition, measure time and run count are
 * checked together in TryChangeStoringCondition, so each of their setters passes on the other two
 * current values.
 */
namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryMeasurementRoutine
{
    using System;

    using Jalvanor.SRM3006.ObjectModel.Common;
    using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryMeasurementRoutine.Interfaces;
    using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategorySetup.Interfaces;
    using Jalvanor.SRM3006.ObjectModel.Miscellaneous;

    /// <summary>
    /// Holds the runtime set of array SetupSequence
    /// </summary>
    [Serializable]
    public class SetupSequenceEntry : ItemTryParseBase, ISetupSequenceEntry, ISetupSequenceEntryInternal, IEquatable<ISetupSequenceEntry>
    {
        #region Constants

        /// <summary>
        /// This public, static limit applies to Text: TryChangeText accepts a text of 35 characters
        /// and rejects one of 36.
        /// </summary>
        public static readonly int MaxNumberCharactersForText = 35;

        #endregion ________________________________________________________

        #region ..Fields..................................................

        private StoringConditions _storingCondition;
        private AutoNextSteps _autoNextStep;

        private string _setupName = string.Empty;
        /// <summary>
        /// The measure time and run count start at 0, and the condition starts at its enum default,
        /// until the constructor stores checked values. The unchanged-value shortcuts in the Try
        /// methods compare against these starting values.
        /// </summary>
        private long _measureTime;
        private long _numberOfRuns;
        private string _text = string.Empty;

        /// <summary>
        /// These per-instance limits allow setup names of up to 35 characters and run counts from 1
        /// to 999999, with both ends included.
        /// </summary>
        private readonly int _maxNumberCharactersForSetupName = 35;
        private readonly long _minNumberOfRuns = 1;
        private readonly long _maxNumberOfRuns = 999999;

        #endregion ________________________________________________________

        #region ..Constructors..................................................

        /// <summary>
        /// Each value goes through the same checking Change methods as later edits, in this order:
        /// name, auto-next step, storing condition, text. The first invalid value throws
        /// ArgumentException and no entry is created. Accepted values that differ from the field
        /// defaults also raise NotifyItemChanged during construction.
        /// </summary>
        public SetupSequenceEntry(
            string setupName, 
            StoringConditions storingCondition,
            AutoNextSteps autoNextSteps,
            long measureTime,
            long numberOfRuns,
            string text)
        {
            var d = (ISetupSequenceEntryInternal)this;
            d.ChangeSetupName(setupName);
            d.AutoNextStep = autoNextSteps;
            // _measureTime starts at 0, so the unchanged shortcut in TryChangeStoringCondition,
            // which needs a positive time equal to the stored one, cannot apply here. The run
            // range and measure-time checks therefore always run at construction.
            d.ChangeStoringCondition(storingCondition, measureTime, numberOfRuns);
            d.ChangeText(text);
        }

        #endregion

        #region ..Public methods................................................

        /// <summary>
        /// Compares all six values, with setup name and text checked by ordinal string equality.
        /// The explicit IEquatable implementation below checks the same fields, so both give the
        /// same result.
        /// </summary>
        public bool Equals(ISetupSequenceEntry other)
        {
            if (other.SetupName != this.SetupName)
                return false;
            //lint -e514
            if (other.StoringCondition != this.StoringCondition)
                return false;
            //lint -e514
            if (other.AutoNextStep != this.AutoNextStep)
                return false;
            if (other.MeasureTime != this.MeasureTime)
                return false;
            if (other.NumberOfRuns != this.NumberOfRuns)
                return false;
            if (other.Text != this.Text)
                return false;
            return true;
        }
        /// <summary>
        /// The copy is built through the checking constructor, so it must pass the same limits, and
        /// then gets this entry's Parent.
        /// </summary>
        public object Clone()
        {
            ISetupSequenceEntry cloned = new SetupSequenceEntry(this.SetupName, this.StoringCondition, this.AutoNextStep,
                this.MeasureTime, this.NumberOfRuns, this.Text);
            cloned.Parent = this.Parent;
            return cloned;
        }
        public override string ToString()
        {
            return SetupName + " " + this.GetHashCode();
        }
        /// <summary>
        /// This version is chosen when the entry is compared through
        /// IEquatable&lt;ISetupSequenceEntry&gt;; direct calls use the public Equals above.
        /// </summary>
        bool IEquatable<ISetupSequenceEntry>.Equals(ISetupSequenceEntry other)
        {
            if (this.SetupName != other.SetupName)
                return false;
            if (this.StoringCondition != other.StoringCondition)
                return false;
            if (this.AutoNextStep != other.AutoNextStep)
                return false;
            if (this.MeasureTime != other.MeasureTime)
                return false;
            if (this.NumberOfRuns != other.NumberOfRuns)
                return false;
            if (this.Text != other.Text)
                return false;
            return true;
        }
        #endregion

        #region ..Properties from ISetupSequenceEntry

        public string SetupName
        {
            get { return _setupName; }
        }
        public StoringConditions StoringCondition
        {
            get { return _storingCondition; }
        }
        public AutoNextSteps AutoNextStep
        {
            get { return _autoNextStep; }
        }
        public long MeasureTime
        {
            get { return _measureTime; }
        }
        public long NumberOfRuns
        {
            get { return _numberOfRuns; }
        }
        public string Text
        {
            get { return _text; }
        }
        #endregion

        #region Properties from ISetupSequenceEntryInternal
        string ISetupSequenceEntryInternal.SetupName
        {
            get
            {
                return _setupName;
            }
            set
            {
                ISetupSequenceEntryInternal d = this;
                if (d == null)
                    throw new Exception("No ISetupSequenceEntryInternal");
                d.ChangeSetupName(value);
            }
        }
        /// <summary>
        /// The new condition is passed with the current measure time and run count. For example,
        /// switching to Time while MeasureTime is 0 throws ArgumentException.
        /// </summary>
        StoringConditions ISetupSequenceEntryInternal.StoringCondition
        {
            get
            {
                return _storingCondition;
            }
            set
            {
                ISetupSequenceEntryInternal d = this;
                if (d == null)
                    throw new Exception("No ISetupSequenceEntryInternal");
                d.ChangeStoringCondition(value, this.MeasureTime, this.NumberOfRuns);
            }
        }
        AutoNextSteps ISetupSequenceEntryInternal.AutoNextStep
        {
            get
            {
                return _autoNextStep;
            }
            set
            {
                ISetupSequenceEntryInternal d = this;
                if (d == null)
                    throw new Exception("No ISetupSequenceEntryInternal");
                d.ChangeAutoNextStep(value);
            }
        }
        /// <summary>
        /// Changing only the time still checks the run count and the current condition again.
        /// </summary>
        long ISetupSequenceEntryInternal.MeasureTime
        {
            get
            {
                return _measureTime;
            }
            set
            {
                ISetupSequenceEntryInternal d = this;
                if (d == null)
                    throw new Exception("No ISetupSequenceEntryInternal");
                d.ChangeStoringCondition(this.StoringCondition, value, this.NumberOfRuns);
            }
        }
        /// <summary>
        /// For example, setting 1000000 keeps the old values and throws with the range message
        /// formatted with 1 and 999999.
        /// </summary>
        long ISetupSequenceEntryInternal.NumberOfRuns
        {
            get
            {
                return _numberOfRuns;
            }
            set
            {
                ISetupSequenceEntryInternal d = this;
                if (d == null)
                    throw new Exception("No ISetupSequenceEntryInternal");
                d.ChangeStoringCondition(this.StoringCondition, this.MeasureTime, value);
            }
        }
        string ISetupSequenceEntryInternal.Text
        {
            get { return _text; }
            set
            {
                ISetupSequenceEntryInternal d = this;
                if (d == null)
                    throw new Exception("No ISetupSequenceEntryInternal");
                d.ChangeText(value);
            }
        }

        #endregion ____________________________________________

        void ISetupSequenceEntryInternal.ChangeStoringCondition(
            StoringConditions condition, long measureTime, long numberOfRuns)
        {
            ISetupSequenceEntryInternal d = this;

            if (d == null)
                throw new Exception("No ISetupSequenceEntryInternal");

            if (!d.TryChangeStoringCondition(condition, measureTime, numberOfRuns))
                throw new ArgumentException(this.GetLastError());
        }
        /// <summary>
        /// The shortcut applies only when measureTime is positive, so an unchanged set with zero or
        /// negative time still goes through the checks below. The run range is checked before the
        /// measure time, so a call that breaks both reports the range error.
        /// </summary>
        bool ISetupSequenceEntryInternal.TryChangeStoringCondition(StoringConditions condition, 
            long measureTime, long numberOfRuns)
        {
            if (measureTime > 0
                && condition == this._storingCondition
                && measureTime == this._measureTime
                && numberOfRuns == this._numberOfRuns)
                return true;
            // Both bounds are inclusive: 1 and 999999 pass, while 0 and 1000000 fail with
            // LastError set and nothing stored.
            if (numberOfRuns < this._minNumberOfRuns || numberOfRuns > this._maxNumberOfRuns)
            {
                this.LastError = string.Format(
                        LanguagePicker.Instance.GetValueForID("ID_ErrorRangeNumberOfRuns"),
                        this._minNumberOfRuns, this._maxNumberOfRuns);
                return false;
            }
            // Only the Time condition needs a positive measure time; other
            // conditions accept zero or negative values.
            if (condition == StoringConditions.Time 
                && measureTime <= 0)
            {
                this.LastError = string.Format(
                        LanguagePicker.Instance.GetValueForID("ID_ErrorInvalidMeasureTime"));
                return false;
            }
                // All three values are stored together under a single NotifyItemChanged. A
                // non-Time call with a non-positive time that equals the stored values reaches
                // this point and returns true without notifying.
                if (this._storingCondition != condition 
                    || this._measureTime != measureTime || this._numberOfRuns != numberOfRuns)
            {
                this._storingCondition = condition;
                this._measureTime = measureTime;
                this._numberOfRuns = numberOfRuns;
                this.NotifyItemChanged(this, new ItemEventArgs(this));
            }
            return true;
        }

        /// <summary>
        /// Forces the change of a storing condition.
        /// Used as workaround to convert new STW2 sequence variables back to
        /// SRM3006 format. Do NOT use in SRMSoft-Application.
        /// </summary>
        /// <param name="condition">The condition.</param>
        /// <param name="measureTime">The measure time.</param>
        /// <param name="numberOfRuns">The number of runs.</param>
        /// <returns>True</returns>
        public bool ForceChangeStoringCondition(StoringConditions condition,
            long measureTime, long numberOfRuns)
        {
            if (this._storingCondition == condition
                    && this._measureTime == measureTime && this._numberOfRuns == numberOfRuns)
            {
                return true;  //no need for change
            }
            // This path skips the run range and the Time measure-time check, so values such as 0
            // runs are stored as given. After that, setting MeasureTime through the internal
            // setter throws, because it checks the stored run count of 0 again.
            this._storingCondition = condition;
            this._measureTime = measureTime;
            this._numberOfRuns = numberOfRuns;
            this.NotifyItemChanged(this, new ItemEventArgs(this));
            return true;
        }
        void ISetupSequenceEntryInternal.ChangeSetupName(string name)
        {
            ISetupSequenceEntryInternal d = this;

            if (d == null)
                throw new Exception("No ISetupSequenceEntryInternal");

            if (!d.TryChangeSetupName(name))
                throw new ArgumentException(this.GetLastError());
        }
        /// <summary>
        /// A name equal to the current one returns true before the empty and length checks, and
        /// without notifying. A 36-character name fails with the message formatted with 35.
        /// </summary>
        bool ISetupSequenceEntryInternal.TryChangeSetupName(string name)
        {
            if (name == this._setupName)
                return true;
            if (string.IsNullOrEmpty(name))
            {
                this.LastError = "Empty SetupnameString isn't allowed";
                return false;
            }
            if (name.Length > this._maxNumberCharactersForSetupName)
            {
                this.LastError = string.Format(
                    LanguagePicker.Instance.GetValueForID("ID_StringExceedsMaximumNumber"),
                    this._maxNumberCharactersForSetupName);
                return false;
            }

            this._setupName = name;
            this.NotifyItemChanged(this, new ItemEventArgs(this));
            return true;
        }
        void ISetupSequenceEntryInternal.ChangeAutoNextStep(AutoNextSteps step)
        {
            ISetupSequenceEntryInternal d = this;

            if (d == null)
                throw new Exception("No ISetupSequenceEntryInternal");

            if (!d.TryChangeAutoNextStep(step))
                throw new ArgumentException(this.GetLastError());
        }
        /// <summary>
        /// Any step value is accepted; only a value different from the current one is stored and
        /// notified.
        /// </summary>
        bool ISetupSequenceEntryInternal.TryChangeAutoNextStep(AutoNextSteps step)
        {
            if (step == this._autoNextStep)
                return true;

            this._autoNextStep = step;
            this.NotifyItemChanged(this, new ItemEventArgs(this));
            return true;
        }
        void ISetupSequenceEntryInternal.ChangeText(string text)
        {
            ISetupSequenceEntryInternal d = this;

            if (d == null)
                throw new Exception("No ISetupSequenceEntryInternal");

            if (!d.TryChangeText(text))
                throw new ArgumentException(this.GetLastError());
        }
        /// <summary>
        /// An unchanged text returns true before any check. Length is checked before characters, so
        /// an over-long text reports the length error even if it also has invalid characters.
        /// </summary>
        bool ISetupSequenceEntryInternal.TryChangeText(string text)
        {
            if (text == this._text)
                return true;

            if (text.Length > MaxNumberCharactersForText)
            {
                this.LastError = string.Format(
                    LanguagePicker.Instance.GetValueForID("ID_StringExceedsMaximumNumber"),
                    MaxNumberCharactersForText);
                return false;
            }

            if (!InvalidCharacterChecker.CheckStringForInvalidCharacters(text))
            {
                this.LastError = LanguagePicker.Instance.GetValueForID("ID_InvalidCharactersInString");
                return false;
            }

            this._text = text;
            this.NotifyItemChanged(this, new ItemEventArgs(this));
            return true;
        }

        /// <summary>
        /// Performs an equality check against a setup.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns>True on equal</returns>
        public bool Contains(ISetup item)
        {
            // Matches when the setup's LongName equals SetupName by ordinal, case-sensitive
            // comparison; a null setup gives false.
            bool check = false;
            if (item != null)
                if (item.LongName.Equals(this.SetupName))
                    check = true;
            return check;
        }
    }
}
