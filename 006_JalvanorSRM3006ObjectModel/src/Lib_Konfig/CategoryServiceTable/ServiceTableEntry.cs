/*
 * Holds one service table row: a frequency range with separate units for its low and high ends, a
 * resolution bandwidth with its unit and set mode, and a name of at most 15 characters. The public
 * members only read. Changes go through the explicit IServiceTableEntryInternal members. Each
 * setter there passes the current values of the other parts to a Change method. That method calls
 * the matching TryChange method and throws ArgumentException with the last error text when it
 * returns false. Each TryChange method returns early when nothing differs, otherwise validates,
 * stores and raises NotifyItemChanged. Equality compares frequencies and RBW in hertz within a
 * small tolerance.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Common;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryServiceTable.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryServiceTable
{
	[Serializable]
	public class ServiceTableEntry : ItemTryParseBase, IServiceTableEntryInternal
	{
		/// <summary>
		/// TryChangeServiceName rejects longer names and formats this limit into its error text.
		/// </summary>
		public const int MaxServiceNameLength = 15;

		private double _serviceFrequencyLow;
		private ICombinedSIUnit _unitFrequencyLow;
		private double _serviceFrequencyHigh;
		private ICombinedSIUnit _unitFrequencyHigh;
		private double _serviceRBW;
		private ICombinedSIUnit _unitRBW;
		private string _serviceName = string.Empty;
		private RbwSetMode _rbwSetMode;
		/// <summary>
		/// This is the smallest allowed gap between high and low after both are converted to hertz;
		/// 100 Hz to 130 Hz is rejected because the gap is only 30.
		/// </summary>
		public const int _minimumRangeInHertz = 40;

		/// <summary>
		/// Constructor
		/// </summary>
		public ServiceTableEntry(
            double serviceFrequencyLow, ICombinedSIUnit unitFrequencyLow, 
            double serviceFrequencyHigh, ICombinedSIUnit unitFrequencyHigh, 
            double serviceRBW, ICombinedSIUnit unitRbw, string serviceName) :
			this(serviceFrequencyLow, unitFrequencyLow, serviceFrequencyHigh, unitFrequencyHigh, serviceRBW, unitRbw,
			     serviceName, RbwSetMode.Individual)
		{}

		/// <summary>
		/// The fields start at their defaults, so a TryChange call whose arguments equal those
		/// defaults returns early without checks. For example, an empty name matches the initial
		/// string.Empty and is accepted.
		/// </summary>
		public ServiceTableEntry(double serviceFrequencyLow, ICombinedSIUnit unitFrequencyLow,
            double serviceFrequencyHigh, ICombinedSIUnit unitFrequencyHigh,
            double serviceRBW, ICombinedSIUnit unitRbw, string serviceName, RbwSetMode setMode)
		{
			IServiceTableEntryInternal iThis = this;

			Exception ex = new Exception("No IServiceTableEntryInternal ");
			if (iThis == null)
			{
				throw ex;
			}
			// The order is range, then name, then RBW. The first invalid part throws
			// ArgumentException, and construction stops at that point.
			iThis.ChangeFrequencyRange(serviceFrequencyLow, unitFrequencyLow, serviceFrequencyHigh, unitFrequencyHigh);
			iThis.ChangeServiceName(serviceName);
			iThis.ChangeServiceRBW(serviceRBW, unitRbw, setMode);
			_rbwSetMode = setMode;
		}

		/// <summary>
		/// Called by TryChangeFrequencyRange after its hertz checks. It rejects null units and
		/// reports a low end above the high end.
		/// </summary>
		private bool CheckFrequencyBand(double serviceFrequencyLow,
                                        ICombinedSIUnit unitFrequencyLow,
                                        double serviceFrequencyHigh,
                                        ICombinedSIUnit unitFrequencyHigh)
		{
			if (unitFrequencyHigh == null || unitFrequencyLow == null)
			{
				LastError = LanguagePicker.Instance.GetValueForID("ID_NullUnitNotAllowed");
				return false;
			}

			// For interface types, == compares references. When both ends share one unit object,
			// the raw numbers are compared directly: 900 and 800 in the same unit fail.
			if (unitFrequencyLow == unitFrequencyHigh)
			{
				if (serviceFrequencyLow > serviceFrequencyHigh)
				{
					LastError = LanguagePicker.Instance.GetValueForID("ID_LowFrequencyHigherThanHighFrequency");
					return false;
				}
				return true;
			}

			// Both ends go to megahertz despite the variable name. A common scale keeps their
			// order, so only the order is tested here.
			ICombinedSIUnit hertzUnit = UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.MegaHertz);
			double convertedLowValue = SrmUnitConverter.Convert(serviceFrequencyLow, unitFrequencyLow, hertzUnit);
			double convertedHighValue = SrmUnitConverter.Convert(serviceFrequencyHigh, unitFrequencyHigh, hertzUnit);
			if (convertedLowValue > convertedHighValue)
			{
				LastError = LanguagePicker.Instance.GetValueForID("ID_LowFrequencyHigherThanHighFrequency");
				return false;
			}
			return true;
		}



		/// <summary>
		/// Clone
		/// </summary>
		public object Clone()
		{
			// The clone goes through the full constructor, so its values pass validation again. It
			// refers to the same unit objects and takes the same Parent.
			ServiceTableEntry clone = new ServiceTableEntry(ServiceFrequencyLow, UnitFrequencyLow, ServiceFrequencyHigh, UnitFrequencyHigh, ServiceRBW, UnitRBW, ServiceName, RBWSetMode);
		    clone.Parent = Parent;
		    return clone;
		}

		#region Implementation of IEquatable<IServiceTableEntry>

		/// <summary>
		/// Indicates whether the current object is equal to another object of the same type.
		/// </summary>
		/// <returns>
		/// true if the current object is equal to the <paramref name="other"/> parameter; otherwise, false.
		/// </returns>
		/// <param name="other">An object to compare with this object.</param>
		public bool Equals(IServiceTableEntry other)
		{
			// other is read directly, so it must not be null. The frequencies and RBW are compared
			// in hertz with a 0.0001 tolerance, the name exactly, and RBWSetMode not at all.
			ICombinedSIUnit hertzUnit = UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.Hertz);

			double thisServiceFrequencyHigh = SrmUnitConverter.Convert(ServiceFrequencyHigh, UnitFrequencyHigh, hertzUnit);
			double otherServiceFrequencyHigh = SrmUnitConverter.Convert(other.ServiceFrequencyHigh, other.UnitFrequencyHigh, hertzUnit);
			// For example, 1 MHz and 1000000 Hz both become 1e6 Hz and count as equal.
			if (Math.Abs((otherServiceFrequencyHigh - thisServiceFrequencyHigh)) > 0.0001)
			{
				return false;
			}

			double thisServiceFrequencyLow = SrmUnitConverter.Convert(ServiceFrequencyLow, UnitFrequencyLow, hertzUnit);
			double otherServiceFrequencyLow = SrmUnitConverter.Convert(other.ServiceFrequencyLow, other.UnitFrequencyLow, hertzUnit);
			if (Math.Abs((otherServiceFrequencyLow - thisServiceFrequencyLow)) > 0.0001)
			{
				return false;
			}

			if (other.ServiceName != ServiceName)
			{
				return false;
			}

			double thisRbw = SrmUnitConverter.Convert(ServiceRBW, UnitRBW, hertzUnit);
			double otherRbw = SrmUnitConverter.Convert(other.ServiceRBW, other.UnitRBW, hertzUnit);
			if (Math.Abs((otherRbw - thisRbw)) > 0.0001)
			{
				return false;
			}
			return true;
		}

		#endregion

		#region Implementation of IServiceTableEntry

		/// <summary>
		/// Value of low frequency of the service
		/// </summary>
		public double ServiceFrequencyLow
		{
			get { return _serviceFrequencyLow; }

		}

		/// <summary>
		/// Unit for ServiceFrequencyLow
		/// </summary>
		public ICombinedSIUnit UnitFrequencyLow
		{
			get { return _unitFrequencyLow; }

		}

		/// <summary>
		/// Value of high frequency of the service
		/// </summary>
		public double ServiceFrequencyHigh
		{
			get { return _serviceFrequencyHigh; }

		}

		/// <summary>
		/// Unit for ServiceFrequencyHigh
		/// </summary>
		public ICombinedSIUnit UnitFrequencyHigh
		{
			get { return _unitFrequencyHigh; }
		}

		/// <summary>
		/// Value of RBW of the service
		/// </summary>
		public double ServiceRBW
		{
			get { return _serviceRBW; }
		}

		/// <summary>
		/// Name of the service
		/// </summary>
		public string ServiceName
		{
			get { return _serviceName; }

		}

		#endregion

		#region Implementation of IServiceTableEntryInternal

		/// <summary>
		/// Each range setter changes one part and passes the other three current values, so the
		/// whole range is validated again. Setting the low end above the high end throws
		/// ArgumentException.
		/// </summary>
		double IServiceTableEntryInternal.ServiceFrequencyLow
		{
			get { return _serviceFrequencyLow; }
			set
			{
				IServiceTableEntryInternal iThis = this;
				if (iThis == null)
				{
					throw new Exception("No " + typeof(IServiceTableEntryInternal).Name);
				}
				iThis.ChangeFrequencyRange(value, UnitFrequencyLow, ServiceFrequencyHigh, UnitFrequencyHigh);
			}
		}

		ICombinedSIUnit IServiceTableEntryInternal.UnitFrequencyLow
		{
			get { return _unitFrequencyLow; }
			set
			{
				IServiceTableEntryInternal iThis = this;
				if (iThis == null)
				{
					throw new Exception("No " + typeof(IServiceTableEntryInternal).Name);
				}
				iThis.ChangeFrequencyRange(ServiceFrequencyLow, value, ServiceFrequencyHigh, UnitFrequencyHigh);
			}
		}

		double IServiceTableEntryInternal.ServiceFrequencyHigh
		{
			get { return _serviceFrequencyHigh; }
			set
			{
				IServiceTableEntryInternal iThis = this;
				if (iThis == null)
				{
					throw new Exception("No " + typeof(IServiceTableEntryInternal).Name);
				}
				iThis.ChangeFrequencyRange(ServiceFrequencyLow, UnitFrequencyLow, value, UnitFrequencyHigh);
			}
		}

		ICombinedSIUnit IServiceTableEntryInternal.UnitFrequencyHigh
		{
			get { return _unitFrequencyHigh; }
			set
			{
				IServiceTableEntryInternal iThis = this;
				if (iThis == null)
				{
					throw new Exception("No " + typeof(IServiceTableEntryInternal).Name);
				}
				iThis.ChangeFrequencyRange(ServiceFrequencyLow, UnitFrequencyLow, ServiceFrequencyHigh, value);
			}
		}

		double IServiceTableEntryInternal.ServiceRBW
		{
			get { return _serviceRBW; }
			set
			{
				IServiceTableEntryInternal iThis = this;
				if (iThis == null)
				{
					throw new Exception("No " + typeof(IServiceTableEntryInternal).Name);
				}
				iThis.ChangeServiceRBW(value, UnitRBW, RBWSetMode);
			}
		}

		string IServiceTableEntryInternal.ServiceName
		{
			get { return _serviceName; }
			set
			{
				IServiceTableEntryInternal iThis = this;
				if (iThis == null)
				{
					throw new Exception("No " + typeof(IServiceTableEntryInternal).Name);
				}
				iThis.ChangeServiceName(value);
			}
		}

		void IServiceTableEntryInternal.ChangeFrequencyRange(double frequencyLowValue, ICombinedSIUnit frequencyLowUnit,
                                                             double frequencyHighValue, ICombinedSIUnit frequencyHighUnit)
		{
		    var iThis = (IServiceTableEntryInternal) this;


            if (iThis == null)
                throw new Exception("No " + typeof(IServiceTableEntryInternal).Name);
			// A false result leaves LastError set by the Try method, and that text becomes the
			// exception message.
			if (!iThis.TryChangeFrequencyRange(frequencyLowValue, frequencyLowUnit, frequencyHighValue, frequencyHighUnit))
			{
				throw new ArgumentException(GetLastError());
			}
		}

		bool IServiceTableEntryInternal.TryChangeFrequencyRange(double frequencyLowValue, ICombinedSIUnit frequencyLowUnit,
                                                                double frequencyHighValue, ICombinedSIUnit frequencyHighUnit)
		{
			// Equal numbers and the same unit references count as no change. It returns true
			// without validation and without raising NotifyItemChanged.
			if ((frequencyLowValue == _serviceFrequencyLow) &&
					 ReferenceEquals(frequencyLowUnit, _unitFrequencyLow) &&
					 (frequencyHighValue == _serviceFrequencyHigh) &&
					 ReferenceEquals(frequencyHighUnit, _unitFrequencyHigh))
			{
				return true;
			}

			// Both values must be positive in their own units before any conversion.
			if (frequencyLowValue <= 0)
			{
				LastError = LanguagePicker.Instance.GetValueForID("ID_LowerFrequencyValueLowerZero");
				return false;
			}

			if (frequencyHighValue <= 0)
			{
				LastError = LanguagePicker.Instance.GetValueForID("ID_UpperFrequencyValueLowerZero");
				return false;
			}

			// Both ends are converted to hertz for the order and span tests. Low 1 kHz and high
			// 1.03 kHz give 1000 Hz and 1030 Hz, and the 30 Hz span is rejected.
			ICombinedSIUnit hertzUnit = UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.Hertz);
			double convertedFrequencyLowValue = SrmUnitConverter.Convert(frequencyLowValue, frequencyLowUnit, hertzUnit);
			double convertedFrequencyHighValue = SrmUnitConverter.Convert(frequencyHighValue, frequencyHighUnit, hertzUnit);
            if (convertedFrequencyLowValue > convertedFrequencyHighValue)
			{
				LastError = LanguagePicker.Instance.GetValueForID("ID_LowFrequencyHigherThanHighFrequency");
				return false;
			}
			if ((convertedFrequencyHighValue - convertedFrequencyLowValue) < _minimumRangeInHertz)
			{
				LastError = LanguagePicker.Instance.GetValueForID("ID_RangeOfServiceAmongLimit");
				return false;
			}
			// Adds the null-unit check and repeats the order test in megahertz. A failure keeps
			// the LastError that CheckFrequencyBand set.
			if (!CheckFrequencyBand(frequencyLowValue, frequencyLowUnit, frequencyHighValue, frequencyHighUnit))
			{
				return false;
			}
			// The fields are written only after every check passes, so a rejected range leaves the
			// old range unchanged.
			_serviceFrequencyLow = frequencyLowValue;
			_unitFrequencyLow = frequencyLowUnit;
			_serviceFrequencyHigh = frequencyHighValue;
			_unitFrequencyHigh = frequencyHighUnit;
			NotifyItemChanged(this, new ItemEventArgs(this));
			return true;
		}

		void IServiceTableEntryInternal.ChangeServiceRBW(double rbw, ICombinedSIUnit rbwUnit, RbwSetMode rbwSetMode)
		{
			IServiceTableEntryInternal iThis = this;
			if (iThis == null)
			{
				throw new Exception("No " + typeof(IServiceTableEntryInternal).Name);
			}
			if (!iThis.TryChangeServiceRBW(rbw, rbwUnit, rbwSetMode))
			{
				throw new ArgumentException(GetLastError());
			}
		}

		/// <summary>
		/// There is no range or unit check here. Every path returns true, so ChangeServiceRBW never
		/// throws on account of this call.
		/// </summary>
		bool IServiceTableEntryInternal.TryChangeServiceRBW(double rbw, ICombinedSIUnit rbwUnit, RbwSetMode rbwSetMode)
		{
			if ((rbw == _serviceRBW) &&
				ReferenceEquals(rbwUnit, _unitRBW) &&
				rbwSetMode == _rbwSetMode)
			{
				return true;
			}

			_serviceRBW = rbw;
			_unitRBW = rbwUnit;
			_rbwSetMode = rbwSetMode;
			NotifyItemChanged(this, new ItemEventArgs(this));
			return true;
		}

		void IServiceTableEntryInternal.ChangeServiceName(string name)
		{
			IServiceTableEntryInternal iThis = this;
			if (iThis == null)
			{
				throw new Exception("No " + typeof(IServiceTableEntryInternal).Name);
			}
			if (!iThis.TryChangeServiceName(name))
			{
				throw new ArgumentException(GetLastError());
			}
		}

		bool IServiceTableEntryInternal.TryChangeServiceName(string name)
		{
			// An unchanged name returns true without checks or event. A null name that differs
			// reaches name.Length and throws NullReferenceException.
			if (name == _serviceName)
			{
				return true;
			}
			// A 16-character name fails here, and the error text is formatted with the limit of
			// 15.
			if (name.Length > MaxServiceNameLength)
			{
				LastError = string.Format(LanguagePicker.Instance.GetValueForID("ID_StringExceedsMaximumNumber"), MaxServiceNameLength);
				return false;
			}
			// A false result from InvalidCharacterChecker rejects the name and leaves the stored
			// name unchanged.
			if (!InvalidCharacterChecker.CheckStringForInvalidCharacters(name))
			{
				LastError = LanguagePicker.Instance.GetValueForID("ID_InvalidCharactersInString");
				return false;
			}
			_serviceName = name;
			NotifyItemChanged(this, new ItemEventArgs(this));
			return true;
		}

		/// <summary>
		/// Unit for ServiceRBW
		/// </summary>
		public ICombinedSIUnit UnitRBW
		{
			get { return _unitRBW; }
		}

		/// <summary>
		/// Mode in which the RBW is set
		/// </summary>
		public RbwSetMode RBWSetMode
		{
			get { return _rbwSetMode; }
		}

		/// <summary>
		/// The setter keeps the current RBW value and set mode and changes only the unit, through
		/// ChangeServiceRBW.
		/// </summary>
		ICombinedSIUnit IServiceTableEntryInternal.UnitRBW
		{
			get { return _unitRBW; }
			set 
			{
				IServiceTableEntryInternal iThis = this;
				if (iThis == null)
				{
					throw new Exception("No " + typeof(IServiceTableEntryInternal).Name);
				}
				iThis.ChangeServiceRBW(ServiceRBW, value, RBWSetMode);
			}
		}

		RbwSetMode IServiceTableEntryInternal.RBWSetMode
		{
			get { return _rbwSetMode; }
			set { throw new Exception("The method or operation is not implemented."); }
		}

		#endregion
	}
}
