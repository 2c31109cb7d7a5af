/*
 * An ItemBase that carries one integer, the dataset number; the constructor and property are
 * internal, so only code in this assembly creates or reads it.
 */
using Jalvanor.SRM3006.ObjectModel.Common;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.DataLogger
{
    public class DataSetNumberDTO: ItemBase
    {
        private int _numberOfDataset;

        internal DataSetNumberDTO()
        {
        }

        internal int NumberOfDataset
        {
            get
            {
                return _numberOfDataset;
            }
            set
            {
                _numberOfDataset = value;
            }
        }
    }
}
