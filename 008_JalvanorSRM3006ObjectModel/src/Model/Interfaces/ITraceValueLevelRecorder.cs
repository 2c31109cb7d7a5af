namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
  /// <summary>
  /// Description of ITraceValueLevelRecorder.
  /// </summary>
  public interface ITraceValueLevelRecorder : ITraceValueWithNf
  {
  }
}
