using System;
using Jalvanor.SRM3006.ObjectModel.Device_Communication.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.GeneralFunctionsAndData
{
    /// <summary>
    /// Reads the detailed self-test report as text and stores it in the supplied results object.
    /// </summary>
    class GetSelftestDetailedCmd : Command
    {
        #region constructor

        public GetSelftestDetailedCmd(ISelftestResultsDetailed aSelftestResultsDetailed)
            : base(aSelftestResultsDetailed)
        {
            // The results object is the target of validate, so it is required up front.
            if (aSelftestResultsDetailed == null)
            {
                throw new ArgumentException();
            }

            this.Tx = "SELFTEST_DETAIL?" + EndOfCommand;
        }

        #endregion constructor

        #region private members of class

        /// <summary>
        /// Data of response refer to the local Setup Table fields
        /// </summary>
        private const int IndexNoOfTests = 0;

        private const int IndexSelftestResults = 1;

        #endregion private members of class

        #region public methods of class

        /// <summary>
        /// Validity of data corresponding to the ASCII text should be here.
        /// </summary>
        /// <returns></returns>
        /// 
        public override bool validate()
        {
            // copy received text in order to replace '\r' with '\r\n'
            string s = string.Copy(this.Rx);
            // The device ends lines with a bare CR; converting to CRLF lets Windows controls show
            // the lines. The copy leaves Rx itself unchanged.
            s = s.Replace("\r", "\r\n");

            // Is response valid according to its formal syntax?
            if (!base.validate())
            {
                return false;
            }

            // Item is re-typed here; a wrong type makes the reply count as invalid.
            ISelftestResultsDetailed item = this.Item as ISelftestResultsDetailed;
            if (item == null)
            {
                return false;
            }

            // A setter that rejects the text turns into a failed validation instead of an
            // exception.
            try
            {
                item.SelftestResults = s;
            }
            catch
            {
                return false;
            }

            // true: Correct response to returned
            return true;
        }

        #endregion public methods of class

        #region properties

        /// <summary>
        /// Hides the base Item to give callers the typed results object.
        /// </summary>
        public new ISelftestResultsDetailed Item
        {
            get
            {
                return (ISelftestResultsDetailed)base.Item;
            }
        }

        #endregion properties
    }
}
