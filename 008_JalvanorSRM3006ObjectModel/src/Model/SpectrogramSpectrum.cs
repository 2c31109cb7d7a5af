/*
 * Spectrogram of spectrum traces that stores spectrogram parameters next to a trace limit. The
 * limit goes to the base constructor, which throws above 50000, and the property returns the
 * parameters exactly as they were passed in.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Model
{
	[Serializable]
  public class SpectrogramSpectrum : Spectrogram<ITraceSpectrumSgram>, ISpectrogramSpectrum
  {
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="aSpectrogramParams">Spectrogram parameters.</param>
    /// <param name="aMaxtraces">Maximum number of traces.</param>
    protected SpectrogramSpectrum(ISpectrogramParams aSpectrogramParams, int aMaxtraces) 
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
