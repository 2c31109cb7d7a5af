using System;

namespace Jalvanor.SRM3006.Infrastructure.Interface
{
    /// <summary>
    /// Event arguments that carry one value, e.g. the area name of "OnAreaSelectionChanged" or the
    /// language of "OnLanguageChanged".
    /// </summary>
    /// <typeparam name="T">The type of the value.</typeparam>
    public class EventArgs<T> : EventArgs
    {
        #region Fields

        private readonly T _data;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="EventArgs{T}"/> class with its value.
        /// </summary>
        /// <param name="data">The value carried.</param>
        public EventArgs(T data)
        {
            _data = data;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The value carried.
        /// </summary>
        public T Data
        {
            get { return _data; }
        }

        #endregion
    }
}
