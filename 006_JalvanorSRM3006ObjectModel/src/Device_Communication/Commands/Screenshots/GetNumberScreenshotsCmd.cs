/*
 * Queries the device for the number of stored screenshots. On a valid reply it writes that number
 * into the DataSetNumberDTO held by the command.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.DataLogger;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.Screenshots
{
    internal class GetNumberScreenshotsCmd : Command
    {
        private const int lengthOfResponse = 2;
        private const int indexOfNumber = 0;

        public GetNumberScreenshotsCmd(DataSetNumberDTO dto)
            : base(dto)
        {
            Tx = "SCR_NUMBER?" + EndOfCommand;
        }

        #region ICommand Members

        public override Boolean validate()
        {
            if (!base.validate())
            {
                return false;
            }

            // The reply must have exactly two fields, and the first must parse as an integer
            // count.
            if (Fields.Length != 2)
            {
                return false;
            }
            int numbers;
            if (!int.TryParse(Fields[0], out numbers))
            {
                return false;
            }

            // The count is stored only when the item held by the base command is a
            // DataSetNumberDTO; otherwise validation fails and nothing is written.
            DataSetNumberDTO dto = Item as DataSetNumberDTO;
            if (dto == null)
            {
                return false;
            }
            dto.NumberOfDataset = numbers;

            return true;
        }

        #endregion
    }
}
