/*
 * Plays a WAV recording through System.Media.SoundPlayer and raises OnFilePlayed after the play
 * time computed from the header has elapsed. The constructor copies the supplied bytes and parses
 * the RIFF/WAVE header. For format tag 0x0011 it wraps the data in ADPCMStream and parses the
 * header again from that wrapper. Construction succeeds only when the tag finally read is 0x0001,
 * PCM, and the data chunk sits right after the format chunk; anything else throws. Play rewinds,
 * starts playback and arms a one-shot timer, and Stop halts both.
 */
using System;
using System.IO;
using System.Media;
using System.Text;
using System.Timers;

namespace Jalvanor.SRM3006.ObjectModel.Utilities
{
    public class SimpleAudioPlayer
    {
        #region Private Fields

        private Stream _audioStream;
        private SoundPlayer _player;
        private int _playTime = 0;

        private string _chunkID;
        private ulong _streamSize;
        private string _riffType;
        private string _format;
        private ulong _remainingHeaderSize;
        private ushort _fmtTag;
        private ushort _numberOfChannels;
        private ulong _samplesPerSecond;
        private ulong _bytesPerSecond;
        private ushort _frameSize;
        private ushort _bitsPerSample;

        System.Timers.Timer _timer;
        #endregion

        #region Construction

        /// <summary>
        /// Class constructor
        /// </summary>
        /// <param name="sound">sound-outputstream of from database</param>
        public SimpleAudioPlayer(MemoryStream sound)
        {
            // ToArray copies the bytes, so the caller's stream, its position and later writes to
            // it do not affect playback.
            byte[] bytes = sound.ToArray();
            _audioStream = new MemoryStream(bytes);
            _audioStream.Seek(0, SeekOrigin.Begin);
            var reader = new BinaryReader(_audioStream);
            reader.BaseStream.Seek(0, SeekOrigin.Begin);

            // RIFF layout: a 4-byte "RIFF" id, a 4-byte size and the 4-byte "WAVE" type, then the
            // first subchunk id and its 4-byte body size, which precedes the format fields.
            _chunkID = Encoding.UTF8.GetString(
                reader.ReadBytes(4), 0, 4);
            if (_chunkID != "RIFF")
            {
                throw new Exception("Invalid RIFF header");
            }

            _streamSize = reader.ReadUInt32();

            _riffType = Encoding.UTF8.GetString(
                reader.ReadBytes(4), 0, 4);
            if (_riffType != "WAVE")
            {
                throw new Exception("Wave type is expected");
            }

            _format = Encoding.UTF8.GetString(
                reader.ReadBytes(4), 0, 4);

            _remainingHeaderSize = reader.ReadUInt32();
            _fmtTag = reader.ReadUInt16();
            // The header is read again from the start of the wrapper, and parsing continues only
            // if the tag it reports is 0x0001.
            if (_fmtTag == 0x0011)
            {
                _audioStream = new ADPCMStream(_audioStream);
                _audioStream.Seek(0, SeekOrigin.Begin);
                reader = new BinaryReader(_audioStream);
                reader.BaseStream.Seek(0, SeekOrigin.Begin);

                _chunkID = Encoding.UTF8.GetString(
                    reader.ReadBytes(4), 0, 4);
                _streamSize = reader.ReadUInt32();

                _riffType = Encoding.UTF8.GetString(
                    reader.ReadBytes(4), 0, 4);

                _format = Encoding.UTF8.GetString(
                    reader.ReadBytes(4), 0, 4);
                _remainingHeaderSize = reader.ReadUInt32();
                _fmtTag = reader.ReadUInt16();
            }

            if (_fmtTag == 0x0001)
            {
                _numberOfChannels = reader.ReadUInt16();

                _samplesPerSecond = reader.ReadUInt32();
                _bytesPerSecond = reader.ReadUInt32();
                _frameSize = reader.ReadUInt16();
                _bitsPerSample = reader.ReadUInt16();
                
                // The 20 bytes are the 12-byte RIFF header plus the 8-byte subchunk id and size,
                // so adding the format body size lands on the data chunk. With a standard 16-byte
                // PCM format body, the data chunk starts at offset 36.
                int dataChunkStart = Convert.ToInt32(_remainingHeaderSize + 20 /*bytes*/);
                reader.BaseStream.Seek(dataChunkStart, SeekOrigin.Begin);
                string dataIDString = Encoding.UTF8.GetString(
                    reader.ReadBytes(4), 0, 4);
                if (dataIDString != "data")
                {
                    throw new Exception("Invalid data chunk in WAV file");
                }

                ulong dataSize = reader.ReadUInt32();
                // Play time in milliseconds is dataSize times 1000 divided by bytes per second;
                // for example, 88,200 data bytes at 44,100 bytes/s give 2,000 ms.
                _playTime = Convert.ToInt32(dataSize * 1000 / _bytesPerSecond);

                _timer = new System.Timers.Timer();
                // With AutoReset off, Elapsed fires once for each Start call.
                _timer.AutoReset = false;
                _timer.Elapsed += OnTimedEvent;
                return;
            }

            throw new Exception("Non supported wave format");
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Sound ouput via loudspeakers
        /// </summary>
        public void Play()
        {
            // SoundPlayer reads from the stream's current position, so the stream is rewound
            // before every Play; SoundPlayer.Play returns at once and plays in the background.
            _audioStream.Seek(0, SeekOrigin.Begin);
            _player = new SoundPlayer(_audioStream);
            _player.Play();
            _timer.Interval = _playTime;
            _timer.Start();
        }

        /// <summary>
        /// Raise event when file was played completely
        /// </summary>
        public event EventHandler OnFilePlayed;
        /// <summary>
        /// Called by the timer's Elapsed event on a thread-pool thread, so OnFilePlayed handlers
        /// run off the caller's thread.
        /// </summary>
        public void OnTimedEvent(Object sender, ElapsedEventArgs e)
        {
            if (OnFilePlayed != null)
            {
                OnFilePlayed(this, new EventArgs());
            }
        }

        /// <summary>
        /// Stop the audio player
        /// </summary>
        public void Stop()
        {
            // The player is null until Play has been called; stopping the timer keeps OnFilePlayed
            // from being raised for this playback unless the timer has already elapsed.
            if (_player != null)
                _player.Stop();
            _timer.Stop();
        }

        #endregion
    }
}
