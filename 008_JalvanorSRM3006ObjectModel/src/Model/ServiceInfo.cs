using System;

namespace Jalvanor.SRM3006.ObjectModel.Model
{
	/// <summary>
	/// Name and frequency band of a service within safety tasks
	/// </summary>
	[Serializable]
	public class ServiceInfo : Interfaces.IServiceInfo
	{
		/// Name of the service
		private readonly string _serviceName;
		/// Lower frequency limit
		private readonly double _fmin;
		/// Upper frequency limit
		private readonly double _fmax;
		/// Resolution bandwidth
		private readonly double _rbw;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="aServiceName"></param>
		/// <param name="aFmin"></param>
		/// <param name="aFmax"></param>
		/// <param name="aRbw"></param>
		public ServiceInfo(string aServiceName, double aFmin, double aFmax, double aRbw)
		{
			_serviceName = aServiceName;
			_fmin = aFmin;
			_fmax = aFmax;
			_rbw = aRbw;
		}

		/// <summary>
		/// Upper frequency limit
		/// </summary>
		public double Fmax { get { return _fmax; } }
		/// <summary>
		/// Lower frequency limit
		/// </summary>
		public double Fmin { get { return _fmin; } }
		/// <summary>
		/// Resolution bandwidth
		/// </summary>
		public double Rbw { get { return _rbw; } }
		/// <summary>
		/// Name of the service
		/// </summary>
		public string ServiceName { get { return _serviceName; } }

		/// <summary>
		/// Compares this object to another
		/// </summary>
		/// <param name="other">Object to compare with this</param>
		/// <returns>True if [other] equals to this</returns>
		public bool Equals(Interfaces.IServiceInfo other)
		{
			if (other == null)
				return false;
			if (other.ServiceName != _serviceName)
				return false;
			if (other.Fmin != _fmin)
				return false;
			if (other.Fmax != _fmax)
				return false;
			if (other.Rbw != _rbw)
				return false;
			return true;
		}
	} // class ServiceInfo
} // namespace
