using System.Text.RegularExpressions;
using Jalvanor.SRM3006.ObjectModel.Device_Communication.XModem.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.XModem
{
    /// <summary>
    /// Reads the update report the device writes after the last XModem block, one line at a time:
    /// "ERASED n OF m" while blocks are erased, "FLASHED n OF m" while they are written,
    /// "UPDATE OK" or "UPDATE FAILED ..." as result, and "END OF REPORT" as the last line.
    /// </summary>
    internal class UpdateProtocol : IUpdateProtocol
    {
        /// <summary>
        /// Result line of a successful update.
        /// </summary>
        internal const string UpdateOk = "UPDATE OK";

        private const string EndOfReport = "END OF REPORT";

        private static readonly Regex ErasedRegex = new Regex(@"ERASED\s+(\d+)\s+OF\s+(\d+)");
        private static readonly Regex FlashRegex = new Regex(@"FLASHED\s+(\d+)\s+OF\s+(\d+)");
        private static readonly Regex ReportRegex = new Regex(@"UPDATE\s+\w+");

        private int _blockSize;
        private int _blockErasedCount;
        private int _flashWriteCount;

        /// <summary>
        /// Number of blocks of the update, taken from the last erase or flash line.
        /// </summary>
        public int BlockSize
        {
            get { return _blockSize; }
        }

        /// <summary>
        /// Number of blocks erased so far.
        /// </summary>
        public int BlockErasedCount
        {
            get { return _blockErasedCount; }
        }

        /// <summary>
        /// Number of blocks written so far.
        /// </summary>
        public int FlashWriteCount
        {
            get { return _flashWriteCount; }
        }

        public UpdateReportState GetReportState(string line)
        {
            if (line == null)
            {
                return UpdateReportState.Undefined;
            }

            Match match = ErasedRegex.Match(line);
            if (match.Success)
            {
                _blockErasedCount = int.Parse(match.Groups[1].Value);
                _blockSize = int.Parse(match.Groups[2].Value);
                return UpdateReportState.Erased;
            }

            match = FlashRegex.Match(line);
            if (match.Success)
            {
                _flashWriteCount = int.Parse(match.Groups[1].Value);
                _blockSize = int.Parse(match.Groups[2].Value);
                return UpdateReportState.Flash;
            }

            if (line.Contains(EndOfReport))
            {
                return UpdateReportState.EndOfReport;
            }

            if (ReportRegex.IsMatch(line))
            {
                return UpdateReportState.ReportString;
            }

            return UpdateReportState.Undefined;
        }
    }
}
