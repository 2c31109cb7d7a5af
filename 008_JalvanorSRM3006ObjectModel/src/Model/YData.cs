using System;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Model
{
	/// <summary>
	/// class containing Y values.
	/// </summary>
	[Serializable]
	public class YData : IYData
	{
		private readonly float _yRef;
		private readonly float _yRange;

		/// <summary>
		/// constructor for <see cref="YData"/>
		/// </summary>
		/// <param name="aYRef">Y reference value</param>
		/// <param name="aYRange">Y range value</param>
		public YData( float aYRef, float aYRange )
		{
			_yRef = aYRef;
			_yRange = aYRange;
		}

		#region Implementation of IYData

		public float YRange
		{
			get { return ( _yRange ); }
		}

		public float YRef
		{
			get { return ( _yRef ); }
		}
		#endregion

		#region Implementation of IEquatable<IYData>

		/// <summary>
		/// Indicates whether the current object is equal to another object of the same type.
		/// </summary>
		/// <returns>
		/// true if the current object is equal to the <paramref name="other"/> parameter; otherwise, false.
		/// </returns>
		/// <param name="other">An object to compare with this object.</param>
		public bool Equals( IYData other )
		{
			if( other == null )
			{
				return ( false );
			}
			// Floats are compared exactly with no tolerance, so a NaN value never equals anything,
			// itself included.
			if( other.YRef != YRef )
			{
				return ( false );
			}
			if( other.YRange != YRange )
			{
				return ( false );
			}
			return ( true );
		}
		#endregion
	}
}
