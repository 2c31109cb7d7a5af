namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.GeneralFunctionsAndData
{
    /// <summary>
    /// Outputs hold value - entire display value. If entire display value is not available, issues NOK
    /// </summary>
    internal class GetHoldCmd : Command
    {
        #region Public Methods

        /// <summary>
        /// ctor - since you don't need extra initialization, no explicit ctor required
        /// </summary>
        public GetHoldCmd() : base()
        {
            
        }

        #endregion
    }
}
