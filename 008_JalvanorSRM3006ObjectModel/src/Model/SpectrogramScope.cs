/*
 * Spectrogram of general traces that also carries spectrogram parameters, which are passed in
 * together with the trace limit and exposed read-only. The parameterless constructor leaves the
 * parameters null and keeps the base default limit of 50000.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Model
{
	[Serializable]
	public class SpectrogramScope : Spectrogram<ITrace<ITraceValue>>, ISpectrogramScope
	{
    protected SpectrogramScope()
    {
    }
    
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="aSpectrogramParams">Spectrogram parameters.</param>
    /// <param name="aMaxtraces">Maximum number of traces.</param>
    protected SpectrogramScope(ISpectrogramParams aSpectrogramParams, int aMaxtraces)
			: base(aMaxtraces)
		{
      _spectrogramParams = aSpectrogramParams;
    }
		
		public ISpectrogramParams SpectrogramParams
    {
      get { return _spectrogramParams; }
    }

    protected ISpectrogramParams _spectrogramParams;
  }
}
