namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig {
	using Jalvanor.SRM3006.ObjectModel.Common;
	using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;
	using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
	using Jalvanor.SRM3006.ObjectModel.Utilities.Units;
	using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;

	using System;
	using Alritra.Logging;

	/// <summary>
	/// frequency point entry class
	/// </summary>
	[Serializable]
	public abstract class FrequencyPointEntry : ItemTryParseBase, IFrequencyPointEntryInternalFieldPoint, IFrequencyPointEntryInternal {
        #region TryChangeable members and fields
		/// <summary>
		/// Frequency.
		/// </summary>
		private double _calFrequency;

		/// <summary>
		/// The frequency unit.
		/// </summary>
		private ICombinedSIUnit _frequencyUnit;

		/// <summary>
		/// Initializes a new instance of the <see cref="FrequencyPointEntry"/> class.
		/// </summary>
		/// <param name="frequency">The frequency.</param>
		/// <param name="frequencyUnit">The frequency unit.</param>
		public FrequencyPointEntry(double frequency, ICombinedSIUnit frequencyUnit) {
			// The constructor goes through the checked change path, so an invalid frequency or a
			// null unit throws while constructing, and the item-changed notification is raised
			// from inside the constructor.
			IFrequencyPointEntryInternal internalItem = this as IFrequencyPointEntryInternal;
			if (internalItem == null) {
				throw new Exception("No IFrequencyPointEntryInternal");
			}
			internalItem.ChangeFrequencyValue(frequency, frequencyUnit);
		}
		#endregion

		#region Properties
		/// <summary>
		/// Gets the frequency.
		/// </summary>
		/// <value>The frequency.</value>
		public double Frequency {
			get {
				return _calFrequency;
			}
		}

		/// <summary>
		/// Gets the frequency unit.
		/// </summary>
		/// <value>The frequency unit.</value>
		public ICombinedSIUnit FrequencyUnit {
			get {
				return _frequencyUnit;
			}
		}

		#region IFrequencyPointEntryInternal Members
		/// <summary>
		/// Gets or sets the frequency.
		/// </summary>
		/// <value>The frequency.</value>
		double IFrequencyPointEntryInternal.Frequency {
			get { 
				return _calFrequency; 
			}
			
			set {
				IFrequencyPointEntryInternal internalItem = this as IFrequencyPointEntryInternal;
				if (internalItem == null) {
					throw new Exception("No IFrequencyPointEntryInternal");
				}
				// Setting only the value keeps the current unit, so the number is reinterpreted in
				// that unit, not converted.
				internalItem.ChangeFrequencyValue(value, FrequencyUnit); 
			}
		}

		/// <summary>
		/// Gets or sets the frequency unit.
		/// </summary>
		/// <value>The frequency unit.</value>
		ICombinedSIUnit IFrequencyPointEntryInternal.FrequencyUnit {
			get { 
				return _frequencyUnit; 
			}
			
			set {
				IFrequencyPointEntryInternal internalItem = this as IFrequencyPointEntryInternal;
				if (internalItem == null) {
					throw new Exception("No IFrequencyPointEntryInternal");
				}
				// Setting only the unit keeps the numeric value, e.g. 900 with MHz changed to GHz
				// becomes 900 GHz.
				internalItem.ChangeFrequencyValue(Frequency, value); 
			}
		}
		#endregion
		#endregion

		#region functions for public methods
		/// <summary>
		/// Indicates whether the current object is equal to another object of the same type.
		/// </summary>
		/// <param name="other">An object to compare with this object.</param>
		/// <returns>
		/// true if the current object is equal to the <paramref name="other"/> parameter; otherwise, false.
		/// </returns>
		public bool Equals(IFrequencyPointEntry other) {
			if (other == null) {
				return false;
			}

			// other is good
			ICombinedSIUnit unitToCompare = UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.MegaHertz);
			// Equality compares frequencies converted to megahertz, so 1000 MHz equals 1 GHz; it
			// is an exact double comparison.
			double centerFrequencyToCompare = SrmUnitConverter.Convert(Frequency, FrequencyUnit, unitToCompare);
			double centerFrequencyCompareValue = SrmUnitConverter.Convert(other.Frequency, other.FrequencyUnit, unitToCompare);

			if (centerFrequencyToCompare != centerFrequencyCompareValue) {
				return false;
			}

			return true;
		}

		/// <summary>
		/// Returns a <see cref="System.String"/> that represents this instance.
		/// </summary>
		/// <returns>A <see cref="System.String"/> that represents this instance.</returns>
		public override string ToString() {
			// Frequency.ToString uses the current culture, so the decimal separator in this text
			// depends on the machine settings.
			return Frequency.ToString() + " " + FrequencyUnit.ToString();
		}
		#endregion

		#region Funktion for internal modification
		/// <summary>
		/// Sets the frequency value with its unit.
		/// </summary>
		/// <param name="value">Frequency value.</param>
		/// <param name="unit">Unit of the frequency.</param>
		void IFrequencyPointEntryInternal.ChangeFrequencyValue(double value, ICombinedSIUnit unit) {
			this.ChangeFrequencyValue(value, unit, true);
		}

		/// <summary>
		/// Sets the frequency value with its unit and eventually fires its ItemChanged event
		/// </summary>
		/// <param name="value">Frequency value.</param>
		/// <param name="unit">Frequency Unit.</param>
		/// <param name="fireItemChanged">if set to <c>true</c> [fire item changed].</param>
		public void ChangeFrequencyValue(double value, ICombinedSIUnit unit, bool fireItemChanged) {
			// On failure this throws an ArgumentException carrying the last error text.
			IFrequencyPointEntryInternalFieldPoint internalItem = this as IFrequencyPointEntryInternalFieldPoint;
			if (internalItem == null) {
				throw new Exception("No IFrequencyPointEntryInternal");
			}
			if (!internalItem.TryChangeFrequencyValue(value, unit, fireItemChanged)) {
				throw new System.ArgumentException(GetLastError());
			}
		}

		/// <summary>
		/// Tries the change frequency value.
		/// </summary>
		/// <param name="value">The frequency value.</param>
		/// <param name="unit">The frequency unit.</param>
		/// <param name="fireItemChanged">if set to <c>true</c> [fire item changed].</param>
		/// <returns>Returns if the unit and the frequency could be changed.</returns>
		public bool TryChangeFrequencyValue(double value, ICombinedSIUnit unit, bool fireItemChanged) {
			// An unchanged value and unit succeed without validation and without firing the
			// changed event; the unit is compared by reference.
			if (value == _calFrequency && unit == _frequencyUnit) {
				return true;
			}

			if (unit == null) {
				LastError = LanguagePicker.Instance.GetValueForID("ID_NullUnitNotAllowed");
				return false;
			}

			if (unit.Unit == null) {
				LastError = LanguagePicker.Instance.GetValueForID("ID_NullUnitNotAllowed");
				return false;
			}

			// Zero and negative frequencies pass; only infinity and NaN are rejected.
			if (double.IsInfinity(value) || double.IsNaN(value)) {
				LastError = LanguagePicker.Instance.GetValueForID("ID_InvalidValue");
				return false;
			}

			// Value and unit are assigned together, and only after all checks, so a failed change
			// leaves both untouched.
			_calFrequency = value;
			_frequencyUnit = unit;
			if (fireItemChanged) {
				NotifyItemChanged(this, new ItemEventArgs(this));
			}
			return true;
		}

		/// <summary>
		/// Tries the change frequency value.
		/// </summary>
		/// <param name="value">The frequency value.</param>
		/// <param name="unit">The frequency unit.</param>
		/// <returns>Returns if the unit and the frequency could be changed.</returns>
		bool IFrequencyPointEntryInternal.TryChangeFrequencyValue(double value, ICombinedSIUnit unit) {
			return this.TryChangeFrequencyValue(value, unit, true);
		}
		#endregion
	}
}
