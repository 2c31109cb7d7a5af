using System;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication
{
    /// <summary>
    /// Progressbay related values, which are connected from Zipfile and given to the progressbart information
    /// </summary>
    public class ExecuterEventArgs : EventArgs
    {
        /// <summary>
        /// Both defaults are zero, so the parameterless constructor creates event args with zero
        /// size, zero frame number, zero progress and zero timer.
        /// </summary>
        private const int count = 0;
        private const int number = 0;
        private const int progressBar = 0;

        private int _sizeOfData;
        private int _numberOfFrame;
        private int _progressBar;
        private long _timer;
        /// <summary>
        /// constructor for initializing progressbar related items
        /// </summary>
        /// <param name="sizeOfData">size of the data</param>
        /// <param name="numberOfFrame">number of the frame</param>
        public ExecuterEventArgs(int sizeOfData, int numberOfFrame)
        {
            _sizeOfData = sizeOfData;
            _numberOfFrame = numberOfFrame;
        }
        /// <summary>
        /// constructor for setting default values of progressbar items.
        /// </summary>
        public ExecuterEventArgs()
            : this(count, number)
        {

        }

        /// <summary>
        /// get the sizeOfData
        /// </summary>
        public int SizeOfData
        {
            get { return _sizeOfData; }
            set { _sizeOfData = value; }
        }
        /// <summary>
        /// get the NumberOfFrame
        /// </summary>
        public int NumberOfFrame
        {
            get { return _numberOfFrame; }
            set { _numberOfFrame = value; }
        }
        /// <summary>
        /// get the ProgressBar
        /// </summary>
        public int ProgressBar
        {
            get { return _progressBar; }
            set { _progressBar = value; }
        }
        /// <summary>
        /// get the time, how long the process need
        /// </summary>
        public long Timer
        {
            get { return _timer; }
            set { _timer = value; }
        }
    }
}
