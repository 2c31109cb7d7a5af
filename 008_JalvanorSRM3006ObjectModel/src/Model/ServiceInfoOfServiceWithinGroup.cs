using System;

namespace Jalvanor.SRM3006.ObjectModel.Model
{
	/// <summary>
	/// Additional infos to use on services within safety compliance task
	/// </summary>
	[Serializable]
	public class ServiceInfoOfServiceWithinGroup : Interfaces.IServiceInfoOfServiceWithinGroup
	{
		/// Index of this service within group
		private readonly int _groupIndex;
		/// Service info
		private readonly Interfaces.IServiceInfo _serviceInfo;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="aGroupIndex"></param>
		/// <param name="aServiceInfo"></param>
		public ServiceInfoOfServiceWithinGroup(int aGroupIndex, Interfaces.IServiceInfo aServiceInfo)
		{
			// No check is made that the index is non-negative or unique within the group.
			_groupIndex = aGroupIndex;
			// Kept by reference; the service info is neither copied nor checked for null.
			_serviceInfo = aServiceInfo;
		}

		/// <summary>
		/// Index of this service within group
		/// </summary>
		public int GroupIndex { get { return _groupIndex; } }
		/// <summary>
		/// Service info
		/// </summary>
		public Interfaces.IServiceInfo ServiceInfo { get { return _serviceInfo; } }
	} // class ServiceInfoOfServiceWithinGroup
} // namespace
