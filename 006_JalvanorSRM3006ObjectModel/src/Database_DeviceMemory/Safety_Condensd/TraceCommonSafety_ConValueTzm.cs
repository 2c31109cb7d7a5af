using System;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Safety_Condensd
{
	/// <summary>
	/// TraceBase value for a trace value of a trace of type 'condensd'.
	/// </summary>
	public class TraceCommonSafety_ConValueTzm: ITraceCommonSafety_ConValueTzm
	{
		/// <summary>
		/// name of the service
		/// </summary>
		private string _serviceName;

		/// <summary>
		/// rbw at this value
		/// </summary>
		private double _rbw;

		/// <summary>
		/// min frequ. at this value
		/// </summary>
		private double _fmin;

		/// <summary>
		/// max frequency at this value
		/// </summary>
		private double _fmax;

		/// <summary>
		/// index of the group this value belongs to
		/// </summary>
		private int _groupIndex;


		/// <summary>
		/// standard constructor
		/// </summary>
		/// <param name="serviceName">name of the associated Dispaly services</param>
		/// <param name="rbw">used rbw</param>
		/// <param name="fmin">min frequ.</param>
		/// <param name="fmax">max frequ</param>
		/// <param name="groupIndex">index of the group which has this value</param>
        public TraceCommonSafety_ConValueTzm(string serviceName, double rbw, double fmin, double fmax, int groupIndex)
		{
			// Names longer than 15 characters are rejected. An empty name is accepted. A null name
			// throws from the Length access, not as ArgumentException.
			if (!CheckServiceName(serviceName))
			{
				throw new ArgumentException("Invalid Service Name");
			}
			this._serviceName = serviceName;
			this._rbw = rbw;
			this._fmin = fmin;
			this._fmax = fmax;
			this._groupIndex = groupIndex;
		}

		/// <summary>
		/// name of the associated service/display
		/// </summary>
		public string ServiceName
		{
			get
			{
				return this._serviceName;
			}
		}

		/// <summary>
		/// used rbw
		/// </summary>
		public double Rbw
		{
			get
			{
				return this._rbw;
			}
		}

		/// <summary>
		/// min frequ.
		/// </summary>
		public double Fmin
		{
			get
			{
				return this._fmin;
			}
		}

		/// <summary>
		/// max frequ.
		/// </summary>
		public double Fmax
		{
			get
			{
				return this._fmax;
			}
		}

		/// <summary>
		/// group index
		/// </summary>
		public int GroupIndex
		{
			get
			{
				return this._groupIndex;
			}
		}


		/// <summary>
		/// Checks the validity of a DispalyServiceName
		/// </summary>
		/// <param name="serviceName">name to check</param>
		/// <returns>true if Service name is OK</returns>
		/// <remarks>Name can's be empty- does not matter</remarks>
		private static Boolean CheckServiceName(string serviceName)
		{
			if (serviceName.Length > 15)
			{
				return false;
			}
			return true;
		}

		#region ICloneable and IEquatable
		
		/// <summary>
		/// clones the object
		/// </summary>
		/// <returns>Object of same type and value</returns>
		public System.Object Clone()
		{
            // Cloning goes through the constructor, so the service name check runs again on the
            // copy.
            ITraceCommonSafety_ConValueTzm clone = new TraceCommonSafety_ConValueTzm(this.ServiceName, this.Rbw, this.Fmin, this.Fmax, this.GroupIndex);
			return clone;
		}

		/// <summary>
		/// comparison to other object
		/// </summary>
		/// <param name="other">object to comare to</param>
		/// <returns>true if they are same value and type</returns>
		public bool Equals(ITraceCommonSafety_ConValueTzm other)
		{
			// Doubles are compared exactly, so values that differ only by rounding are unequal. A
			// null argument throws.
			if (other.Fmax != this.Fmax)
			{
				return false;
			}
			if (other.Fmin != this.Fmin)
			{
				return false;
			}
			if (other.GroupIndex != this.GroupIndex)
			{
				return false;
			}
			if (other.Rbw != this.Rbw)
			{
				return false;
			}
			if (other.ServiceName != this.ServiceName)
			{
				return false;
			}
			return true;

		}
		#endregion
	}
}
