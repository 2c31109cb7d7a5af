using System;
using System.Windows.Forms;

namespace Jalvanor.SRM3006.Configuration.ViewHelper
{
    /// <summary>
    /// Throttles a burst of events. The first event of a burst is passed on at once; events that
    /// follow within the filter time are held back, and only the last of them is passed on when
    /// the time has run out. A fast run of selections or item changes thus redraws a view twice at
    /// most instead of once per event. The timer runs on the UI thread that created the filter.
    /// </summary>
    /// <typeparam name="T">The type of the event data.</typeparam>
    public class EventFilter<T> where T : EventArgs
    {
        #region Constants

        /// <summary>
        /// Filter time in milliseconds when none is given.
        /// </summary>
        private const int DefaultFilterTime = 100;

        #endregion

        #region Fields

        private readonly Timer _timer;
        private bool _hasPendingEvent;
        private object _pendingSender;
        private T _pendingEventArgs;

        #endregion

        #region Events

        /// <summary>
        /// Raised with the sender and data of the events that pass the filter.
        /// </summary>
        public event EventHandler<T> FilteredEventRaised;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="EventFilter{T}"/> class with the default
        /// filter time.
        /// </summary>
        public EventFilter()
            : this(DefaultFilterTime)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EventFilter{T}"/> class.
        /// </summary>
        /// <param name="filterTime">The time in milliseconds within which events are held back.</param>
        public EventFilter(int filterTime)
        {
            _timer = new Timer();
            _timer.Interval = filterTime > 0 ? filterTime : DefaultFilterTime;
            _timer.Tick += new EventHandler(TimerTick);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Hands an event to the filter. Outside a burst it is raised at once, within a burst it
        /// replaces the event held back so far.
        /// </summary>
        /// <param name="sender">The sender of the original event.</param>
        /// <param name="e">The data of the original event.</param>
        public void HandleOriginalEvent(object sender, T e)
        {
            if (_timer.Enabled)
            {
                _pendingSender = sender;
                _pendingEventArgs = e;
                _hasPendingEvent = true;
                return;
            }

            _timer.Start();
            OnFilteredEventRaised(sender, e);
        }

        /// <summary>
        /// At the end of the filter time the event held back, if any, is raised and a new filter
        /// time begins; otherwise the burst is over.
        /// </summary>
        private void TimerTick(object sender, EventArgs e)
        {
            if (!_hasPendingEvent)
            {
                _timer.Stop();
                return;
            }

            object pendingSender = _pendingSender;
            T pendingEventArgs = _pendingEventArgs;
            _hasPendingEvent = false;
            _pendingSender = null;
            _pendingEventArgs = null;
            OnFilteredEventRaised(pendingSender, pendingEventArgs);
        }

        private void OnFilteredEventRaised(object sender, T e)
        {
            EventHandler<T> handler = FilteredEventRaised;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        #endregion
    }
}
