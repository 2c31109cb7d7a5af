/*
 * Immutable pair of a trace type and an overdriven flag. Both are set once in the constructor and
 * afterwards can only be read through the two getters.
 */
using System;

namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{

	[Serializable]
	public class SpectrogramParams : ISpectrogramParams
	{
    public SpectrogramParams(TraceTypes aTraceType, bool aOverdriven)
		{
      _overdriven = aOverdriven;
      _traceType = aTraceType;
    }
		public bool Overdriven
		{
			get { return _overdriven; }
		}

    public TraceTypes TraceType
    {
      get { return _traceType; }
    }
    
    private readonly bool _overdriven;
    private readonly TraceTypes _traceType;
  }
}
