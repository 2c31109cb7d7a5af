using System.Collections.Generic;

namespace Jalvanor.SRM3006.ObjectModel.Common.Helper
{
	/// <summary>
	/// Sets a list's Capacity without ever going below Count, because Capacity below Count throws
	/// ArgumentOutOfRangeException.
	/// </summary>
	static class MaxCapacityHelper
	{
		/// <summary>
		/// Diese Methode setzt den "Capacity" einer List-Instanz.
		/// </summary>
		/// <typeparam name="T">Typ des Listelement.</typeparam>
		/// <param name="list">Die Liste.</param>
		/// <param name="capacity">Die neue Capacity.</param>
		internal static void SetMaxCapacity<T>(List<T> list, int capacity)
		{
			// A null list and a negative capacity are ignored silently.
			if (list == null)
			{
				return;
			}
			if (capacity < 0)
			{
				return;
			}
			// Example: Count 10 and requested 5 give Capacity 10; Count 3 and requested 8 give
			// Capacity 8.
			if (list.Count > capacity)
			{
				list.Capacity = list.Count;
			}
			else
			{
				list.Capacity = capacity;
			}
		}
	}
}
