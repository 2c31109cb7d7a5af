/*
 * On/off switch and integer ratio for noise suppression, comparable for equality.
 */
using System;

namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
	public interface INoiseSuppression : IEquatable<INoiseSuppression>
	{
		bool NoiseSuppressionOn { get; }
		int NoiseSuppressionRatio { get; }
	}
}
