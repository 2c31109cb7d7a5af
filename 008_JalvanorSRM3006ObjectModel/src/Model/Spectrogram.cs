/*
 * A list of traces that also records a maximum trace count, fixed at construction and capped at
 * 50000, and can report whether any stored trace has a given trace type. The maximum is only
 * exposed through MaxTraces, and adding to the list does not check it.
 */
using System;
using System.Collections.Generic;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Model
{
	[Serializable]
  public class Spectrogram<IVALUE> : List<IVALUE>, ISpectrogram<IVALUE> where IVALUE : ITrace<ITraceValue>
  {
    private const int MAX_TRACES = 50000;

    private readonly int _maxTraces;


    protected Spectrogram()
    {
      _maxTraces = MAX_TRACES;
    }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="aMaxTraces">Maximum number of traces.</param>
    protected Spectrogram(int aMaxTraces)
    {
      // A request above 50000 throws, but zero or negative values are accepted.
      if (aMaxTraces > MAX_TRACES)
      {
        throw new IndexOutOfRangeException();
      }
      _maxTraces = aMaxTraces;
    }

		public bool IsTraceAvailable(TraceTypes aTraceType)
    {
      bool isAvailable = false;

      // Stops at the first trace whose type matches, so an empty list returns false.
      foreach (IVALUE trace in this)
      {
        isAvailable = (trace.TraceParams.TraceType == aTraceType);
        if (isAvailable == true)
        { break; }
      }

      return isAvailable;
    }

		public int MaxTraces
    {
      get { return _maxTraces; }
    }
  }
}
