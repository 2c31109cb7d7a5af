/*
 * Wraps an integration model: reads pass straight through to it, while SetValues writes the four
 * values only when at least one differs and then raises Changed with the names of the fields that
 * changed.
 */
using Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces;
using Jalvanor.SRM3006.ObjectModel.ModelAdornments.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAccess.Evaluation
{
  public class Integration : IIntegration, IIntegrationModel
  {
    #region IIntegration Members
    public event ModelChangeHandler Changed; 

    IIntegrationModel _integrationModel;

    public Integration( IIntegrationModel aIntegrationModel)
    {
      _integrationModel = aIntegrationModel;
    }

    public void SetValues( bool aIsOn, TraceTypes aTraceType, double aFintMin, double aFintMax )
    {
      // Gathers the changed names, each with a trailing comma; if only IsOn and FintMax differ
      // this becomes "IsOn,FintMax," and the event receives "IsOn,FintMax".
      string changing = string.Empty;
      if( _integrationModel.IsOn != aIsOn )
        changing += "IsOn,";
      if( _integrationModel.TraceType != aTraceType )
        changing += "TraceType,";
      if( _integrationModel.FintMin != aFintMin )
        changing += "FintMin,";
      if( _integrationModel.FintMax != aFintMax )
        changing += "FintMax,";
      // No difference means no write to the model and no event.
      if( changing.Length > 0 )
      {
        // The names are gathered before this write, because afterwards the model would already
        // match the arguments.
        _integrationModel.SetValues( aIsOn, aTraceType, aFintMin, aFintMax );
        // Trigger events (e.g. MessageUpdate) 
        if( Changed != null )
          Changed( changing.Remove(changing.Length-1) );
      }
    }
    /// <summary>
    /// Integration switched on
    /// </summary>
    public bool IsOn
    {
      get { return _integrationModel.IsOn; }
    }
    /// <summary>
    /// Trace type (RMS, Peak, .. )
    /// </summary>
    public TraceTypes TraceType
    {
      get { return _integrationModel.TraceType; }
    }
    /// <summary>
    /// Minimum frequency 
    /// </summary>
    public double FintMin
    {
      get { return _integrationModel.FintMin; }
    }
    /// <summary>
    /// Maximum frequency 
    /// </summary>
    public double FintMax
    {
      get { return _integrationModel.FintMax; }
    }
    #endregion
  }
}
