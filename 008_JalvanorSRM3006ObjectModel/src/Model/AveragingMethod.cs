using System;
using System.Collections.Generic;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Model
{
	/// <summary>
	/// class containing the averaging method and corresponding parameters to display the traces in Model domain.
	/// </summary>
	[Serializable]
	public class AveragingMethod : IAveragingMethod
	{
		private AvgMethod _avgMethod;
		private int _noOfSamplesForAverage;
		private int _timeAvg;

		/// <summary>
		/// constructor setting the AvgMethod to standard values
		/// </summary>
		public AveragingMethod()
		{
			// The default leaves both the count and the time at 0, which neither check accepts.
			_avgMethod = AvgMethod.Number;
			_noOfSamplesForAverage = 0;
			_timeAvg = 0;
		}

		/// <summary>
		/// constructor for <see cref="AveragingMethod"/>
		/// </summary>
		/// <param name="aAvgMethod">averaging method</param>
		/// <param name="aNoOfSamplesForAverage">number of samples for average</param>
		/// <param name="aTimeAvg">time of samples</param>
		public AveragingMethod( AvgMethod aAvgMethod, int aNoOfSamplesForAverage, int aTimeAvg )
		{
			// Accepted times are whole minutes in seconds, 60 to 1800 in steps of 60, giving 30
			// values.
			if( CheckTimeValue( aTimeAvg ) == false )
			{
				new AveragingMethod( );
			}
			// Accepted sample counts are the powers of two from 4 to 256.
			if( CheckNumberValue( aNoOfSamplesForAverage ) == false )
			{
				new AveragingMethod( );
			}
			// The fields take the passed values whatever the two checks returned.
			_avgMethod = aAvgMethod;
			_noOfSamplesForAverage = aNoOfSamplesForAverage;
			_timeAvg = aTimeAvg;
		}

		/// <summary>
		/// returns the averaging method
		/// </summary>
		public AvgMethod AvgMethod
		{
			get { return _avgMethod; }
		}
		/// <summary>
		/// returns the number of samples for average
		/// </summary>
		public int NoOfSamplesForAverage
		{
			get { return _noOfSamplesForAverage; }
		}
		/// <summary>
		/// returns the time of samples
		/// </summary>
		public int TimeAvg
		{
			get { return _timeAvg; }
		}

		/// <summary>
		/// Checks the format of the timevalue is according to specifications.
		/// </summary>
		/// <param name="aTime">timevalue in format seconds.</param>
		/// <returns>true or false</returns>
		private bool CheckTimeValue( int aTime )
		{
			// A value such as 90 is rejected because it is not a whole minute.
			int[ ] lValues={ 60, 120, 180, 240, 300, 360, 420, 480, 540, 600, 660, 720, 780, 840, 900, 960
				                 , 1020, 1080 , 1140, 1200 , 1260, 1320, 1380, 1440, 1500, 1560, 1620, 1680, 1740, 1800 };
			var lList = new List<int>( lValues );
			if( lList.Contains( aTime ) )
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Checks the format of the number value.
		/// </summary>
		/// <param name="number">avaregetime value in format 2^x</param>
		/// <returns>true or false</returns>
		private bool CheckNumberValue( int number )
		{
			int[ ] lValues={ 4, 8, 16, 32, 64, 128, 256 };
			var lList = new List<int>( lValues );
			if( lList.Contains( number ) )
			{
				return true;
			}
			return false;
		}

		#region Implementation of IEquatable<IAveragingMethod>

		/// <summary>
		/// Indicates whether the current object is equal to another object of the same type.
		/// </summary>
		/// <returns>
		/// true if the current object is equal to the <paramref name="other"/> parameter; otherwise, false.
		/// </returns>
		/// <param name="other">An object to compare with this object.</param>
		public bool Equals( IAveragingMethod other )
		{
			if( other == null )
			{
				return ( false );
			}
			// Equality needs all three values to match. A null argument never matches.
			if( other.AvgMethod != AvgMethod )
			{
				return ( false );
			}
			if( other.NoOfSamplesForAverage != NoOfSamplesForAverage )
			{
				return ( false );
			}
			if( other.TimeAvg != TimeAvg )
			{
				return ( false );
			}
			return ( true );
		}
		#endregion
	}
}
