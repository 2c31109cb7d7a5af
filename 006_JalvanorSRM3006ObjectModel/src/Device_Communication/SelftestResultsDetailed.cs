/*
 * Holds the detailed self-test results as one string, exposed through ISelftestResultsDetailed.
 */
using Jalvanor.SRM3006.ObjectModel.Common;
using Jalvanor.SRM3006.ObjectModel.Device_Communication.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication
{
    public class SelftestResultsDetailed : ItemBase, ISelftestResultsDetailed
    {
        #region members
        private string _selftestResultsDetailed;
        #endregion members

        #region C'tor

        public SelftestResultsDetailed()
        {
            // Starts as an empty string rather than null.
            _selftestResultsDetailed = "";
        }
        #endregion C'tor

        public string SelftestResults
        {
            get { return _selftestResultsDetailed; }
            set { _selftestResultsDetailed = value; }
        }
    }
}
