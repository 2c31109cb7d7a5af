namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
  /// <summary>
  /// Description of ITraceValue.
  /// </summary>
  public interface ITraceValue : ITraceValueBase<float>
  {
  }
}
