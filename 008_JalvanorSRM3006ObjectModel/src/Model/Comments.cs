using System;
using System.IO;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Model
{
    /// <summary>
    /// Text comment and voice comment of a measurement frame. The voice comment is kept in its own
    /// file beside the dataset, so it is not serialized with the frame.
    /// </summary>
    [Serializable]
    public class Comments : IComments
    {
        #region Fields

        private readonly string _comment;

        [NonSerialized]
        private Stream _voiceComment;

        #endregion

        #region Constructors

        public Comments(string aComment, Stream aVoiceComment)
        {
            _comment = aComment;
            _voiceComment = aVoiceComment;
        }

        #endregion

        #region IComments Members

        public string Comment
        {
            get { return _comment; }
        }

        /// <summary>
        /// The stream is shared, not copied; set when the voice comment is read later.
        /// </summary>
        public Stream VoiceComment
        {
            get { return _voiceComment; }
            set { _voiceComment = value; }
        }

        /// <summary>
        /// The copy shares the voice comment stream with this instance.
        /// </summary>
        public IComments copy()
        {
            return new Comments(_comment, _voiceComment);
        }

        public bool Equals(IComments other)
        {
            if (other == null)
                return false;
            if (other.Comment != Comment)
                return false;
            if (other.VoiceComment != VoiceComment)
                return false;
            return true;
        }

        /// <summary>
        /// Two nulls count as equal; one null does not.
        /// </summary>
        public bool Equals(IComments mine, IComments other)
        {
            if (mine == null || other == null)
                return mine == other;
            return mine.Equals(other);
        }

        public int GetHashCode(IComments mine)
        {
            return mine.Comment == null ? 0 : mine.Comment.GetHashCode();
        }

        #endregion
    }
}
