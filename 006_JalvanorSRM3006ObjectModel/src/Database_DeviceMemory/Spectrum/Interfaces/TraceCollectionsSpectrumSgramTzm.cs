using System;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Spectrum.Interfaces
{
    /// <summary>
    /// Kapselt mehere Spektrogramme.
    /// </summary>
    public class TraceCollectionsSpectrumSgramTzm : TraceCollectionsTzm<ITraceSpectrumSgramTzm, ITraceSpectrumValueTzm>, 
    Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Spectrum.Interfaces.ITraceCollectionsSpectrumSgramTzm
    {
        #region ITraceCollectionsSpectrumSgram Members

        private UInt32 _avgDeltaTime;
        /// <summary>
        /// Zeitunterschied aufgrund mehrere Auswertungen über die gleiche Zeit.
        /// </summary>
        public UInt32 AvgDeltaTime
        {
            get { return _avgDeltaTime; }
        }
        /// <summary>
        /// Setter. Eine Ausnahme wird ausgelöst bei falschen Werte.
        /// </summary>
        /// <param name="value">Einzustellender Wert</param>
        public void SetAvgDeltaTime(UInt32 value)
        {
            if (!TrySetAvgDeltaTime(value))
            {
                throw new ArgumentException();
            }

        }
        /// <summary>
        /// try-Setter. 
        /// </summary>
        /// <param name="value">Einzustellender Wert</param>
        /// <returns>true, wenn der Wert korrekt eingestellt worden ist.</returns>
        public bool TrySetAvgDeltaTime(UInt32 value)
        {
            _avgDeltaTime = value;
            return true;
        }
        private double _deltaFrequency;
		/// <summary>
		/// Frequenzunterschied zwischen einzelne Werte.
		/// </summary>
        public double DeltaFrequency
        {
            get { return _deltaFrequency; }
        }
		/// <summary>
		/// Setter. Eine Ausnahme wird ausgelöst bei falschen Werte.
		/// </summary>
		/// <param name="value">Einzustellender Wert</param>
		public void SetDeltaFrequency(double value)
        {
            if (!TrySetDeltaFrequency(value))
            {
                throw new ArgumentException();
            }

        }
        /// <summary>
		/// try-Setter. 
		/// </summary>
		/// <param name="value">Einzustellender Wert</param>
		/// <returns>true, wenn der Wert korrekt eingestellt worden ist.</returns>
		public bool TrySetDeltaFrequency(double value)
        {
            _deltaFrequency = value;
            return true;
        }
        private double _frequencyStart;
		/// <summary>
		/// Startfrequenz.
		/// </summary>
        public double FrequencyStart
        {
            get { return _frequencyStart; }
        }
		/// <summary>
		/// Setter. Eine Ausnahme wird ausgelöst bei falschen Werte.
		/// </summary>
		/// <param name="value">Einzustellender Wert</param>
		public void SetFrequencyStart(double value)
        {
            if (!TrySetFrequencyStart(value))
            {
                throw new ArgumentException();
            }

        }
        /// <summary>
		/// try-Setter. 
		/// </summary>
		/// <param name="value">Einzustellender Wert</param>
		/// <returns>true, wenn der Wert korrekt eingestellt worden ist.</returns>
		public bool TrySetFrequencyStart(double value)
        {
            _frequencyStart = value;
            return true;
        }
        private bool _isFrequencyCondensed;
		/// <summary>
		/// Ist der Frequenzparameter an der Werte verdichtet worden? 
		/// </summary>
        public bool IsFrequencyCondensed
        {
            get { return _isFrequencyCondensed; }
            set { _isFrequencyCondensed = value; }
        }
        private Int64 _maxNoOfLines;
		/// <summary>
		/// Maximum von Linien.
		/// </summary>
        public Int64 MaxNoOfLines
        {
            get { return _maxNoOfLines; }
        }
		/// <summary>
		/// Setter. Eine Ausnahme wird ausgelöst bei falschen Werte.
		/// </summary>
		/// <param name="value">Einzustellender Wert</param>
		public void SetMaxNoOfLines(Int64 value)
        {
            if (!TrySetMaxNoOfLines(value))
            {
                throw new ArgumentException();
            }

        }
        /// <summary>
		/// try-Setter. 
		/// </summary>
		/// <param name="value">Einzustellender Wert</param>
		/// <returns>true, wenn der Wert korrekt eingestellt worden ist.</returns>
		public bool TrySetMaxNoOfLines(Int64 value)
        {
            _maxNoOfLines = value;
            return true;
        }

        /// <summary>
        /// Anzahl der Detektoren.
        /// </summary>
        public short NoOfDetectorsUsed
        {
            get { return base.NoOfCollections; }
            set { base.NoOfCollections = value; }
        }

        #endregion
    }
}
