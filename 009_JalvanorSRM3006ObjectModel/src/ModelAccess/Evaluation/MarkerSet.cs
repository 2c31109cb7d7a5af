using Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces;
using Jalvanor.SRM3006.ObjectModel.ModelAdornments.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAccess.Evaluation
{
  public class MarkerSet : IMarkerSet
  {
    TraceMarker _markerA;
    TraceMarker _markerB;
    DeltaMarker _deltaMarker;
    IMarkerSetModel _markerSetModel;

    #region IMarkerSet Members
    /// <summary>
    /// Handler of marker set change events
    /// </summary>
    public ModelChangeHandler Changed; 

    public MarkerSet( IMarkerSetModel aMarkerSetModel )
    {
      _markerSetModel = aMarkerSetModel;

      _markerA = new TraceMarker( _markerSetModel.A );
      _markerB = new TraceMarker( _markerSetModel.B );
      _deltaMarker = new DeltaMarker( _markerSetModel.Delta );
      // Only the A and B markers forward their changes, so Delta changes raise no MarkerSet event.
      _markerA.Changed = new ModelChangeHandler( Marker_Changed );
      _markerB.Changed = new ModelChangeHandler( Marker_Changed );
    }

    /// <summary>
    /// Handler for ITraceMarker change events
    /// </summary>
    /// <param name="aChange">Triggering effect</param>
    private void Marker_Changed( string aChange )
    {
      // Trigger events (e.g. MessageUpdate) towards panel and controls 
      if( Changed != null )
        Changed( "MarkerSet." + aChange );
    }

    /// <summary>
    /// Trace marker A
    /// </summary>
    public ITraceMarker A
    {
      get { return _markerA; }
    }
    /// <summary>
    /// Trace marker B
    /// </summary>
    public ITraceMarker B
    {
      get { return _markerB; }
    }

    /// <summary>
    /// Trace marker to handle position changes of traces (marker A or B)
    /// </summary>
    public ITraceMarker ActiveMarker
    {
      get
      {
        // This getter can write to the model: if the stored active marker is off while the other
        // one is on, the model is switched to the marker that is on. If both are off, the stored
        // one is kept.
        switch( _markerSetModel.ActiveMarker.Name )
        {
          case "A":
            // Determine which trace marker is on. Default: A
            if( _markerA.IsOn || !_markerB.IsOn )
              return _markerA;
            else
            {
              // Assure that the model is ok.
              _markerSetModel.ActiveMarker = _markerSetModel.B;
              return _markerB;
            }
          case "B":
            // Determine which trace marker is on. Default: A
            if( _markerB.IsOn || !_markerA.IsOn )
              return _markerB;
            else
            {
              _markerSetModel.ActiveMarker = _markerSetModel.A;
              return _markerA;
            }
          default:
            return _markerA;
        }
      }
      set
      {
        string changing = string.Empty;
        // Any name other than "B" selects A. Changed is raised only when the model's active marker
        // really changes.
        switch( value.Name )
        {
          case "A":
          default:
            if( _markerSetModel.ActiveMarker != _markerSetModel.A )
            {
              _markerSetModel.ActiveMarker = _markerSetModel.A;
              changing = "ActiveMarker";
            }
            break;
          case "B":
            if( _markerSetModel.ActiveMarker != _markerSetModel.B )
            {
              _markerSetModel.ActiveMarker = _markerSetModel.B;
              changing = "ActiveMarker";
            }
            break;
        }
        // Trigger events (e.g. MessageUpdate) 
        if( ( Changed != null ) && ( changing.Length > 0 ) )
          Changed( "MarkerSet." + changing );
      }
    }

    /// <summary>
    /// Delta marker
    /// </summary>
    public IDeltaMarker Delta
    {
      get { return _deltaMarker; }
    }

    /// <summary>
    /// Flag indicating whether A and B are both on and refer to different traces. 
    /// </summary>
    public bool AandBcoupled 
    {
      // False whenever either marker is off, even if the traces differ.
      get { return ( _markerA.IsOn && _markerB.IsOn && ( _markerA.Trace != _markerB.Trace ) ); }
    }
    #endregion
  }
}
