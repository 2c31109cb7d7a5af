/*
 * Describes one channel band whose start frequencies, channel index range, step, spacing and
 * bandwidth are all fixed in the constructor and exposed read-only.
 * GetChannelInformationForChannelNumber turns a channel number into the frequency span that
 * channel occupies. It uses only the downlink start frequency, the spacing and the bandwidth, and
 * labels the result with the band name. Numbers outside the index range or off the step grid give
 * null instead of an object.
 */
using Jalvanor.SRM3006.ObjectModel.CompressedChannels.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.CompressedChannels
{
    public class CompressedBandEntry : ICompressedBandEntry
    {
        private readonly double _uplinkStartFrequencyInMHz;
        private readonly double _downlinkStartFrequencyInMHz;
        /// <summary>
        /// Channel indices are float, so the range and step checks below also apply to fractional
        /// channel numbers.
        /// </summary>
        private readonly float _channelStartIndex;
        private readonly float _channelStopIndex;
        private readonly float _stepChannelIncrement;
        private readonly double _bandWitdhInMHz;
        private readonly double _spacingInMHz;
        private readonly string _name;
        private readonly bool _isBandFromTo;

        public CompressedBandEntry(string name, double uplinkStartFrequencyInMHz, double downlinkStartFrequencyInMHz, float channelStartIndex, float channelStopIndex, float stepChannelIncrement, double bandWitdhInMHz, double spacingInMHz, bool bandFromTo)
        {
            _name = name;
            _uplinkStartFrequencyInMHz = uplinkStartFrequencyInMHz;
            _downlinkStartFrequencyInMHz = downlinkStartFrequencyInMHz;
            _channelStartIndex = channelStartIndex;
            _channelStopIndex = channelStopIndex;
            _stepChannelIncrement = stepChannelIncrement;
            _bandWitdhInMHz = bandWitdhInMHz;
            _spacingInMHz = spacingInMHz;
            _isBandFromTo = bandFromTo;
        }

        public double UplinkStartFrequencyInMHz
        {
            get { return _uplinkStartFrequencyInMHz; }
        }

        public double DownlinkStartFrequencyInMHz
        {
            get { return _downlinkStartFrequencyInMHz; }
        }

        public float ChannelStartIndex
        {
            get { return _channelStartIndex; }
        }

        public float ChannelStopIndex
        {
            get { return _channelStopIndex; }
        }

        public float StepChannelIncrement
        {
            get { return _stepChannelIncrement; }
        }

        public double BandWitdhInMHz
        {
            get { return _bandWitdhInMHz; }
        }

        public double SpacingInMHz
        {
            get { return _spacingInMHz; }
        }

        public string Name
        {
            get { return _name; }
        }

        public bool IsBandFromTo
        {
            get { return this._isBandFromTo; }
        }


        public ICompressedChannelInformation GetChannelInformationForChannelNumber(float channelNumber)
        {
            ICompressedChannelInformation compressedChannelInformation = null;

            if (channelNumber < ChannelStartIndex)
            {
                return null;
            }

            if (channelNumber > ChannelStopIndex)
            {
                return null;
            }

            // A step of 0 turns the grid check off, so every number from start to stop is
            // accepted. With a nonzero step, channelNumber minus ChannelStartIndex must be an
            // exact multiple of the step.
            if (StepChannelIncrement != 0)
            {
                if ((channelNumber - ChannelStartIndex) % StepChannelIncrement != 0)
                {
                    return null;
                }
            }


            // The offset counts channel numbers, not steps, so SpacingInMHz is the distance per
            // channel number. Example: start 10, step 2, downlink start 900, spacing 0.2 and
            // bandwidth 0.2 give channel 14 an offset of 4, a centre of 900.8 and a span from
            // 900.7 to 900.9. Channel 15 fails the step check and gives null.
            float counter = channelNumber - ChannelStartIndex;

            double downlinkStartFrequencyInMHz = DownlinkStartFrequencyInMHz + counter * SpacingInMHz;

            // The computed frequency is the centre, with half the bandwidth on each side.
            double bandFrequencyFrom = downlinkStartFrequencyInMHz - BandWitdhInMHz / 2;
            double bandFrequencyTo = downlinkStartFrequencyInMHz + BandWitdhInMHz / 2;
            string channelName = "Ch." + channelNumber + " " + this.Name;
            compressedChannelInformation = new CompressedChannelInformation(bandFrequencyFrom, bandFrequencyTo, channelName);
            return compressedChannelInformation;
        }
    }
}
