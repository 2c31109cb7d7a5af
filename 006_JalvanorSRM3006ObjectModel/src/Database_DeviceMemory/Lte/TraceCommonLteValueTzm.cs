using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Lte.Interfaces;
using System;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Lte
{
	/// <summary>
	/// TraceBase value for a trace value of a trace for LTE trace.
	/// </summary>
	public class TraceCommonLteValueTzm : ITraceCommonLteValueTzm
	{
		/// <summary>
		/// Cell ID
		/// </summary>
		private readonly short _cellId;

		/// <summary>
		/// Indicates whether the measurement antenna is selected
		/// </summary>
		private readonly bool _isSelected;

		/// <summary>
		/// Number Of Antennas
		/// </summary>
		private readonly short _noOfAntennas;

		/// <summary>
		/// standard constructor
		/// </summary>
		/// <param name="aCellId">Cell ID</param>
		/// <param name="aNoOfAntennas">Number of Antennas</param>
		/// <param name="aIsSelected">Is Selected</param>
		public TraceCommonLteValueTzm(short aCellId, short aNoOfAntennas, bool aIsSelected)
		{
			// Cell IDs must lie in 0..503 inclusive. The number of antennas is not checked.
			if (!this.CheckValidCellId(aCellId))
			{
				throw new ArgumentException("Invalid LTE Cell ID");
			}

			this._cellId = aCellId;
			this._noOfAntennas = aNoOfAntennas;
			this._isSelected = aIsSelected;
		}

		/// <summary>
		/// CellId
		/// </summary>
		public short CellId
		{
			get
			{
				return this._cellId;
			}
		}

		/// <summary>
		/// indicates whether the measurement antenna is selected
		/// </summary>
		public bool IsSelected
		{
			get
			{
				return this._isSelected;
			}
		}

		/// <summary>
		/// Number of Atennas
		/// </summary>
		public short NoOfAntennas
		{
			get
			{
				return this._noOfAntennas;
			}
		}

		/// <summary>
		/// Check valid Cellid
		/// </summary>
		/// <param name="code">cell id to check</param>
		/// <returns>true if the cell id is in range</returns>
		private bool CheckValidCellId(short code)
		{
			if ((code < 0) || (code > 503))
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
		public object Clone()
		{
            var valueClone = new TraceCommonLteValueTzm(this.CellId, this.NoOfAntennas, this.IsSelected);
			return valueClone;
		}

		/// <summary>
		/// comparison to other object
		/// </summary>
		/// <param name="other">object to comare to</param>
		/// <returns>true if they are same value and type</returns>
		public bool Equals(ITraceCommonLteValueTzm other)
		{
			// A null argument throws rather than returning false.
			if (other.CellId != this.CellId)
			{
				return false;
			}
			if (other.NoOfAntennas != this.NoOfAntennas)
			{
				return false;
			}
			if (other.IsSelected != this.IsSelected)
			{
				return false;
			}
			return true;
		}
		#endregion
	}
}
