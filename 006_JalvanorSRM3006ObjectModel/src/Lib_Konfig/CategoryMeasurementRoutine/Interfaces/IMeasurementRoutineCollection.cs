namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryMeasurementRoutine.Interfaces
{
    /// <summary>
    /// Represents a collection that contains <see cref="IMeasurementRoutine"/> objects, each with a unique long name.
    /// </summary>
    public interface IMeasurementRoutineCollection : Common.Interfaces.IItemLongNameBaseCollection<IMeasurementRoutine>, Common.Interfaces.ITryParsePattern
    {
    }
}
