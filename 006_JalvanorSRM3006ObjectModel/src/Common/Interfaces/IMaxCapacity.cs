namespace Jalvanor.SRM3006.ObjectModel.Common.Interfaces
{
    /// <summary>
    /// Base interface for setting capacities.
    /// </summary>
    public interface IMaxCapacity
    {
        /// <summary>
        /// Sets the highest number of items the collection may hold.
        /// </summary>
        void SetMaxCapacity(int capacity);
    }
}
