/*
 * Holds a free-memory figure for the data logger, which is set through TrySetFreeMemory and read
 * back through FreeMemory.
 */
using Jalvanor.SRM3006.ObjectModel.Common;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.DataLogger
{
    public class DataSetFreeMemoryDTO : ItemBase
    {
        private const int freeMemoryMin = 0;
        private const int freeMemoryMax = 100;

        private int _freeMemory;

        public int FreeMemory
        {
            get { return _freeMemory; }
        }

        public bool TrySetFreeMemory(int freeMemory)
        {
            _freeMemory = freeMemory;
            
            // Returns true only for values from 0 to 100 inclusive, so for example 101 gives
            // false.
            if (freeMemory < freeMemoryMin || freeMemory > freeMemoryMax)
                return false;

            return true;
        }
    }
}
