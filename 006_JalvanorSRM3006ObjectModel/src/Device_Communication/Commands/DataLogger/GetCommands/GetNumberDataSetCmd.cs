using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.DataLogger.GetCommands
{
    /// <summary>
    /// Response Outputs number of dataset stored in system without acknowledge
    /// </summary>
    internal class GetNumberDataSetCmd : Command
    {
        #region Fields

        /// <summary>
        /// fixed count of expected list entities to be parsed.
        /// </summary>
        private const int lengthOfResponse = 2;

        /// <summary>
        /// index within the internal fields-array, pointing to the number of stored data sets.
        /// </summary>
        private const int indexOfNumber = 0;

        #endregion

        #region Public Methods

        /// <summary>
        /// ctor - calling the base-ctor to assign item and internally clear fields.
        /// </summary>
        public GetNumberDataSetCmd(DataSetNumberDTO dto)
            : base(dto)
        {
            // The number of stored data sets is written into the given DTO.
            Tx = "DL_NUMBER?" + EndOfCommand;
        }

        /// <summary>
        /// Parsing the response for the internal fields array and
        /// converting the result into the number of stored data sets
        /// </summary>
        public override bool validate()
        {
            //lets internal base-class heck if fields are filled from response.
            if (!base.validate())
            {
                return false;
            }

            //check if list is filled with proper number of entities.
            if (Fields.Length != lengthOfResponse)
            {
                return false;
            }


            int number;

            // Replies that are not a valid Int32 are reported through Failed with the field index.
            if (!int.TryParse(Fields[indexOfNumber], out number))
            {
                return Failed(indexOfNumber);
            }

            // If the command was built without a DataSetNumberDTO, validation fails even though
            // the number parsed.
            var dto = Item as DataSetNumberDTO;
            
            if (dto == null)
                return false;

            dto.NumberOfDataset = number;
            return true;
        }

        #endregion
    }
}
