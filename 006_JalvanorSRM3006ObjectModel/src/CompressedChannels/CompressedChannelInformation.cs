/*
 * Immutable description of one named channel's frequency range in MHz. The constructor sets the
 * start, stop and name once, and the read-only properties return them.
 */
using Jalvanor.SRM3006.ObjectModel.CompressedChannels.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.CompressedChannels
{
    public class CompressedChannelInformation : ICompressedChannelInformation
    {
        private readonly double _startFrequencyInMHz;
        private readonly double _stopFrequencaInMHz;
        private readonly string _channelName;

        /// <summary>
        /// Values are stored as given, with no check. The start may exceed the stop, and the name
        /// may be null.
        /// </summary>
        public CompressedChannelInformation(double startFrequencyInMHz, double stopFrequencaInMHz, string channelName)
        {
            _startFrequencyInMHz = startFrequencyInMHz;
            _stopFrequencaInMHz = stopFrequencaInMHz;
            _channelName = channelName;
        }

        public double StartFrequencyInMHz
        {
            get { return _startFrequencyInMHz; }
        }

        public double StopFrequencaInMHz
        {
            get { return _stopFrequencaInMHz; }
        }

        public string ChannelName
        {
            get { return _channelName; }
        }
    }
}
