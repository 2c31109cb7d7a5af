/*
 * A list of trace collections that also carries a NoOfCollections value; the value is only stored
 * and read here and is not tied to the list's Count.
 */
namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces
{
    public class TraceCollectionsTzm<T, U> : System.Collections.Generic.List<ITraceCollectionTzm<T, U>>,
                                             ITraceCollectionsTzm<T, U>
        where T : ITraceBase<U>
        where U : ITraceBaseValue
    {
        private short _noOfCollections;

        public short NoOfCollections
        {
            get { return _noOfCollections; }
            set { _noOfCollections = value; }
        }
    }
}
