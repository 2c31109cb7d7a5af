namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
  /// <summary>
  /// Description of ITraceValueScope.
  /// </summary>
  public interface ITraceValueScope : ITraceValue
  {
  }
}
