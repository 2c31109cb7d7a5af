using Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces;
using Jalvanor.SRM3006.ObjectModel.ModelAdornments.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAccess.Evaluation
{
  // AdditionalResultModelAccess, because the model access has additional messages

  // Notes:
  // Control commands may alter the model or data.
  // To do so they are using the methods provided by the interface Interfaces.IAdditionalResultSet.
  // This is distinguished from the model that may offer methods for presentation
  // and control of the data from the background and the information from the protocol.
  // The data, such as the active trace type, is thus changeable, but only by suitable methods.
  // The data is thus visible for the protocol and background operation and readable in general.

  // The purpose of the AdditionalResultSet is to store the settings of additional
  // result sets, these are among others: distribution, duty cycle, UMTS result.

  public class AdditionalResultSet : IAdditionalResultSet
  {
    public event Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces.ModelChangeHandler Changed;

    private IAdditionalResultSetModel _additionalResultSetModel;

    public AdditionalResultSet(IAdditionalResultSetModel aAdditionalResultSetModel)
    {
      _additionalResultSetModel = aAdditionalResultSetModel;
    }

    // Property overview

    // Only IAdditionalResultSet
    public void SetValues(IAdditionalResultSetModel aAdditionalResultSet)
    {
      // Changed fires only when AdditionalResult, IsOn or TraceType differs from the stored model;
      // a call with identical values leaves the model untouched and raises no notice.
      if ((_additionalResultSetModel.AdditionalResult != aAdditionalResultSet.AdditionalResult) ||
           (_additionalResultSetModel.IsOn !=  aAdditionalResultSet.IsOn) ||
          (_additionalResultSetModel.TraceType != aAdditionalResultSet.TraceType))
      {
        // The model is updated before listeners are told, so a handler reading these properties
        // sees the new values.
        _additionalResultSetModel.SetValues(aAdditionalResultSet);

        // Changed is null while nobody has subscribed; raising it then would throw.
        if (Changed != null)
          Changed("AdditionalResult");
      }
    }

    // Only IAdditionalResultSetModel
    public AdditionalResult AdditionalResult
    {
      get { return _additionalResultSetModel.AdditionalResult; }
    }

    // From IAdditionalResultSet
    public bool DistributionOn
    {
      // DistributionOn, DutyCycleOn and UmtsRatio compare only the selected AdditionalResult, not
      // IsOn, so each can be true while the set is switched off.
      get { return _additionalResultSetModel.AdditionalResult == AdditionalResult.Distribution; }
    }

    // From IAdditionalResultSet
    public bool DutyCycleOn
    {
      get { return _additionalResultSetModel.AdditionalResult == AdditionalResult.DutyCycle; }
    }

    // From IAdditionalResultSet
    public bool UmtsRatio
    {
      get { return _additionalResultSetModel.AdditionalResult == AdditionalResult.UmtsRatio ; }
    }

    // From IAdditionalResultSetModel
    public bool IsOn
    {
      // IsOn has no setter here; it changes only through SetValues.
      get { return _additionalResultSetModel.IsOn; }
      // read only, handle through commands!
    }

    // From IAdditionalResultSetModel via IAdditionalResultSet
    public TraceTypes TraceType
    {
      get { return _additionalResultSetModel.TraceType; }
      set
      {
        // Assigning the current trace type again raises no notice.
        if (_additionalResultSetModel.TraceType != value)
        {
          _additionalResultSetModel.TraceType = value;

          // The notice name carries the selected result set, e.g. "DutyCycle.TraceType", unlike
          // SetValues, which always sends "AdditionalResult".
          if (Changed != null)
            Changed(_additionalResultSetModel.AdditionalResult.ToString() + ".TraceType");
        }
        
      }
    }

  }
}
