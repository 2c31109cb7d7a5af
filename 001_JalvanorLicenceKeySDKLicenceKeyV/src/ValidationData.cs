/*
 * Holds a licence key and demo-period usage in a form the XML serializer writes under the root
 * AuthenticationData. While no key is set, StartSession starts a stopwatch and EndSession adds the
 * session time to the stored minutes. Both the stored minutes and the reported value are raised to
 * at least the wall-clock time since FirstStart.
 */
using System;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Jalvanor.LicenceKeySDK.LicenceKeyValidator {
    [Serializable()]
    [XmlRootAttribute("AuthenticationData")]
    public class ValidationData {
        private string m_LicenceKey = string.Empty;
        private DateTime m_FirstSessionStart = DateTime.Now;
        private uint m_DemoElapsedMinutes = 0;
        private int m_FileID = 0;
        [NonSerialized()]
        private Stopwatch m_swExecutionTime;

        public ValidationData() { }

        public string Key {
            get { return m_LicenceKey; }
            set { m_LicenceKey = value; }
        }

        public DateTime FirstStart {
            get { return m_FirstSessionStart; }
            set { m_FirstSessionStart = value; }
        }

        /// <summary>
        /// Returns the larger of the stored minutes and the absolute distance between now and
        /// FirstStart, so time still counts when the clock is moved before FirstStart.
        /// </summary>
        public uint DemoElapsedMinutes {
            get {
                DateTime dtNow = DateTime.Now;
                TimeSpan ts;
                if (dtNow > FirstStart) {
                    ts = (dtNow - FirstStart);
                } else {
                    ts = (FirstStart - dtNow);
                }
                uint ui = Convert.ToUInt32(ts.TotalMinutes);
                if (ui > m_DemoElapsedMinutes)
                  return ui;
                return m_DemoElapsedMinutes;
            }
            set { m_DemoElapsedMinutes = value; }
        }

        /// <summary>
        /// Derived from DemoElapsedMinutes and left out of the XML; for example, 2900 minutes gives
        /// 2 days.
        /// </summary>
        [XmlIgnore()]
        public uint DemoElapsedDays {
            get { return DemoElapsedMinutes / 1440; }
        }

        public int FileID {
            get { return m_FileID; }
            set { m_FileID = value; }
        }

        #region methods

        private void Initialize() {
            m_LicenceKey = string.Empty;
            m_DemoElapsedMinutes = 0;
            m_FirstSessionStart = DateTime.Now;
        }

        /// <summary>
        /// Setting the minutes to 1 marks that the first session has happened, so later sessions
        /// keep the original FirstStart.
        /// </summary>
        public void StartSession() {
            if (string.IsNullOrEmpty(m_LicenceKey)) {
                m_swExecutionTime = Stopwatch.StartNew();
                if (m_DemoElapsedMinutes == 0) {
                    m_FirstSessionStart = DateTime.Now;
                    m_DemoElapsedMinutes = 1;
                }
            }
        }

        /// <summary>
        /// Does nothing unless StartSession created the stopwatch, which it only does while no key
        /// is set.
        /// </summary>
        public void EndSession() {
            if (m_swExecutionTime != null) {
                DateTime dtNow = DateTime.Now;
                m_swExecutionTime.Stop();
                m_DemoElapsedMinutes += Convert.ToUInt32(m_swExecutionTime.Elapsed.Minutes);

                TimeSpan ts;
                if (dtNow > FirstStart) {
                    ts = dtNow - FirstStart;
                } else {
                    ts = FirstStart - dtNow;
                }
                // Rounds the wall-clock distance to whole minutes and keeps the stored count at
                // least that large.
                uint ui = Convert.ToUInt32(ts.TotalMinutes);
                if (ui > m_DemoElapsedMinutes) {
                    m_DemoElapsedMinutes = ui;
                }
            }
        }

        #endregion
    }
}
