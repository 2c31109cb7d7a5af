using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Scope.Interfaces
{
    /// <summary>
    /// Collection of scope spectrogram trace collections.
    /// </summary>
    public class TraceCollectionsScopeSgramTzm : TraceCollectionsTzm<ITraceScopeSgramTzm, ITraceScopeValueTzm>, ITraceCollectionsScopeSgramTzm
    {
        /// <summary>
        /// MaxTraces reports this constant of 1.
        /// </summary>
        protected const int _maxTraces = 1;

        #region Fields

        private double _frequencyStart;
        private double _deltaFrequency;
        private double _deltaTime;
        private long _maxNoOfLines;
        private bool _overdriven;

        #endregion

        #region Methods
        public int MaxTraces
        {
            get { return _maxTraces; }
        }

        public double FrequencyStart
        {
            get { return _frequencyStart; }
        }

        /// <summary>
        /// Sets the start frequency.
        /// </summary>
        /// <param name="aValue">A value.</param>
        /// <exception cref="ArgumentException"><c>ArgumentException</c>.</exception>
        public void SetFrequencyStart(double aValue)
        {
            if (!TrySetFrequencyStart(aValue))
                throw new System.ArgumentException();
        }
        /// <summary>
        /// Tries to set the start frequency.
        /// </summary>
        /// <param name="aValue">A value.</param>
        /// <returns>
        /// 	<c>true</c> if successful; otherwise, <c>false</c>.
        /// </returns>
        public bool TrySetFrequencyStart(double aValue)
        {
            // Any value is stored, so SetFrequencyStart never throws.
            _frequencyStart = aValue;

            return  true;
        }


        public double DeltaFrequency
        {
            get { return _deltaFrequency; }
        }

        /// <summary>
        /// Sets the frequency step.
        /// </summary>
        /// <param name="aValue">A value.</param>
        /// <exception cref="ArgumentException"><c>ArgumentException</c>.</exception>
        public void SetDeltaFrequency(double aValue)
        {
            if (!TrySetDeltaFrequency(aValue))
                throw new System.ArgumentException();
        }
        /// <summary>
        /// Tries to set the frequency step.
        /// </summary>
        /// <param name="aValue">A value.</param>
        /// <returns>
        /// 	<c>true</c> if successful; otherwise, <c>false</c>.
        /// </returns>
        public bool TrySetDeltaFrequency(double aValue)
        {
            // Any value is stored, including zero or negative, so SetDeltaFrequency never throws.
            _deltaFrequency = aValue;

            return  true;
        }
        
        public double DeltaTime
        {
            get { return _deltaTime; }
        }

        /// <summary>
        /// Sets the time step.
        /// </summary>
        /// <param name="aValue">A value.</param>
        /// <exception cref="ArgumentException"><c>ArgumentException</c>.</exception>
        public void SetDeltaTime(double aValue)
        {
            if (!TrySetDeltaTime(aValue))
                throw new System.ArgumentException();
        }
        /// <summary>
        /// Tries to set the time step.
        /// </summary>
        /// <param name="aValue">A value.</param>
        /// <returns>
        /// 	<c>true</c> if successful; otherwise, <c>false</c>.
        /// </returns>
        public bool TrySetDeltaTime(double aValue)
        {
            
            // Any value is stored, so SetDeltaTime never throws.
            _deltaTime = aValue;

            return  true;
        }



        public long MaxNoOfLines
        {
            get { return _maxNoOfLines; }
        }

        /// <summary>
        /// Sets the maximum number of lines.
        /// </summary>
        /// <param name="aValue">A value.</param>
        /// <exception cref="ArgumentException"><c>ArgumentException</c>.</exception>
        public void SetMaxNoOfLines(long aValue)
        {
            if (!TrySetMaxNoOfLines(aValue))
                throw new System.ArgumentException();
        }
        /// <summary>
        /// Tries to set the maximum number of lines.
        /// </summary>
        /// <param name="aValue">A value.</param>
        /// <returns>
        /// 	<c>true</c> if successful; otherwise, <c>false</c>.
        /// </returns>
        public bool TrySetMaxNoOfLines(long aValue)
        {

            // Any value is stored, so SetMaxNoOfLines never throws.
            _maxNoOfLines = aValue;

            return  true;
        }
        
        /// <summary>
        /// Gets a value indicating whether this instance is overdriven since the lest measurement start.
        /// Every time a measure start is issued it is cleared
        /// </summary>
        /// <value><c>true</c> if this instance is overdriven; otherwise, <c>false</c>.</value>
        public bool Overdriven
        {
            get { return _overdriven; }
            set { _overdriven = value; }
        }
        /// <summary>
        /// Im Scopemodus gibt es mehrere Trace's fuer verschiedene Detektoren 
        /// </summary>
        /// <value>The number of detectors used.</value>
        public short NoOfDetectorsUsed
        {
            get { return NoOfCollections; }
            set { NoOfCollections = value; }
        }
        #endregion
    }
}
