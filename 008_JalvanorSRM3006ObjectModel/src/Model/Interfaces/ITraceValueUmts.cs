namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
  /// <summary>
  /// Description of ITraceValueUmts.
  /// </summary>
  public interface ITraceValueUmts : ITraceValue
  {
  }
}
