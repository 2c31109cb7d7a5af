using System;
using Jalvanor.SRM3006.ObjectModel.ModelAdornments.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAdornments.Evaluation
{
	/// <summary>
	/// Class for the marker for values with x and y part - base
	/// Core Model Domain Class.
	/// </summary>
	[Serializable]
	public class MarkerModel : IMarkerModel
	{
		/// <summary>
		/// The fields are protected so that derived markers can update them, since X and Y are
		/// read-only here.
		/// </summary>
		protected double _x;
		protected float _y;
		protected bool _noiseFlag;
		protected bool _isOn;
		protected string _name;

		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="aName">name of the marker</param>
		/// <param name="aX">x- value of marker at position x</param>
		/// <param name="aY">y- value of marker at position x</param>
		/// <param name="aIsOn">indicator if market is on or off</param>
		public MarkerModel( string aName, double aX, float aY, bool aIsOn )
		{
			_name = aName;
			_x = aX;
			_y = aY;
			// The noise flag always starts false here and no member shown changes it.
			_noiseFlag = false;
			_isOn = aIsOn;
		}

		/// <summary>
		/// returns the name of the marker
		/// </summary>
		public string Name { get { return ( _name ); } }

		#region IMarker Members

		/// <summary>
		/// returns X-Value from marker
		/// </summary>
		public virtual double X { get { return _x; } }

		/// <summary>
		/// returns Y-Value from marker
		/// </summary>
		public virtual float Y { get { return _y; } }

		/// <summary>
		/// gets or sets the indicator if marker is on or off
		/// </summary>
		public virtual bool IsOn { get { return _isOn; } set { _isOn = value;} }

		#endregion
	};
}
