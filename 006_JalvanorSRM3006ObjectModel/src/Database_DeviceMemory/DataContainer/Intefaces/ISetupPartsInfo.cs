/*
 * Names of the antenna, cable, service table and standard used by a setup; the interface gives
 * read-only access plus one bool-returning Try setter per name, and can be cloned and compared.
 */
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using System;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer.Intefaces
{
	/// <summary>
	/// interface for parts info (cable, antenna, ...)
	/// </summary>
	public interface ISetupPartsInfo : ITryParsePattern, ICloneable, IEquatable<ISetupPartsInfo>
	{
		string AntennaName { get; }

		string CableName { get; }

		string ServiceTableName { get; }

		string StandardName { get; }

		bool TrySetAntennaName(string name);

		bool TrySetCableName(string name);

		bool TrySetStandardName(string name);

		bool TrySetServiceName(string name);
	}
}
