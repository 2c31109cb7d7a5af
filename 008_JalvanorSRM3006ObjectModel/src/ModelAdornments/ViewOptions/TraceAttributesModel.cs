/*
 * Display settings for one trace type: visibility, a colour string and a line width. The
 * constructor and SetToDefaults both take the colour from the default table for the trace type,
 * make the trace visible and set the width to 1. After that the three settings can be written
 * freely, while the trace type stays fixed.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
using Jalvanor.SRM3006.ObjectModel.ModelAdornments.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAdornments.ViewOptions
{
	[Serializable]
	public class TraceAttributesModel : ITraceAttributesModel
	{
		#region Begin private members
		private TraceTypes _traceType;
		private bool _visible;
		private string _colorAsString;
		private int _lineWidth;
		#endregion

		#region Begin constructor
		public TraceAttributesModel(TraceTypes aTraceType)
		{
			_traceType = aTraceType;
			// Example: TraceTypes.Avg starts visible, with width 1 and colour "255,0,132,0".
			Init(true,
				   TraceDefaultColor(aTraceType),
				   1);
		}
		#endregion

		// ----------------------------------- Begin private methods ---------------------------------
		#region Begin private methods
		private void Init(bool aVisible,
											string aColorAsString,
											int aLineWidth)
		{
			_visible = aVisible;
			_colorAsString = aColorAsString;
			_lineWidth = aLineWidth;
		}
		#endregion

		// ---------------------------------- Begin public properties ---------------------------------
		#region Begin public properties
		public TraceTypes TraceType
		{
			get { return _traceType; }
		}

		public bool Visible
		{
			get { return _visible; }
			set { _visible = value; }
		}

		public string ColorAsString
		{
			get { return _colorAsString; }
			set { _colorAsString = value; }
		}

		public int LineWidth
		{
			get { return _lineWidth; }
			set { _lineWidth = value; }
		}
		#endregion

		#region Begin private helper methods
		private string TraceDefaultColor(TraceTypes aTraceType)
		{
			TraceTypes traceTypes = aTraceType;
			// Each colour is a comma-separated string of four numbers from 0 to 255. Several types
			// share the same string, and any type not listed falls back to "255,0,0,0", which Act
			// and SpA also use.
			switch (traceTypes)
			{
				case TraceTypes.Act: return "255,0,0,0";
				case TraceTypes.Avg: return "255,0,132,0";
				case TraceTypes.Max: return "255,132,0,0";
				case TraceTypes.MxA: return "255,255,0,0";
				case TraceTypes.MaxPeak: return "255,255,0,0";
				case TraceTypes.MaxRMS: return "255,255,0,0";
				case TraceTypes.Min: return "255,0,0,132";
				case TraceTypes.MnA: return "255,0,0,255";
				case TraceTypes.Peak: return "255,0,0,132";
				case TraceTypes.RMS: return "255,0,0,132";
				case TraceTypes.SpA: return "255,0,0,0";
				case TraceTypes.Std: return "255,132,0,132";
				default: return "255,0,0,0";
			}
		}
		#endregion

    /// <summary>
    /// Resets color, visibility and line width to their defaults
    /// </summary>
		public void SetToDefaults()
		{
			// Uses the public setters rather than Init, and leaves the trace type unchanged.
			ColorAsString = TraceDefaultColor(this.TraceType);
			Visible = true;
      LineWidth = 1;
		}
	}
}
