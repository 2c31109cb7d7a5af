/*
 * Builds an LTE sub-measurement on top of the shared SubMeasurement base and derives summaries
 * from its LTE trace collection. Either constructor stores the signal count and then calls
 * initializeSubMeasurement, which scans the traces three times to collect the distinct result
 * types, the distinct signal types present, and the distinct signal types marked selected. The
 * selected count is taken from that last list, while the used count comes from the caller or the
 * source object and is not checked against the scanned list. Only the used count is serialized;
 * the derived lists and the selected count are not.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Lte.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Model
{
    [Serializable]
    public class SubMeasurementLte : SubMeasurement, ISubMeasurementLte
    {
        #region Fields

        private int _noOfSignalsUsed;

        [NonSerialized]
        private int _noOfSignalsSelected;
        [NonSerialized]
        private IList<TraceTypes> _resultTypesUsed;
        [NonSerialized]
        private ISignalsUsed _signalsUsed;
        [NonSerialized]
        private ISignalsSelected _signalsSelected;

        #endregion

        #region Constructor Creation

        public SubMeasurementLte(IMeasurementFrame aMeasurementFrame,
                            IDatasetInfo aDatasetInfo,
                            ISetupLte aSetupSpecialized,
                            ITraceCollectionLte aTraceCollectionSpecialized,
                            bool aMeasurementOverdriven, int aNoOfSignals) 
            : base(aMeasurementFrame,aDatasetInfo,aSetupSpecialized,aTraceCollectionSpecialized,aMeasurementOverdriven)
        {
            _noOfSignalsUsed = aNoOfSignals;
            initializeSubMeasurement();
        }

        public SubMeasurementLte(ISubMeasurementLteTzm aSubMeasurementTzm) : base(aSubMeasurementTzm)
        {
            _noOfSignalsUsed = aSubMeasurementTzm.NoOfSignals;
            initializeSubMeasurement();
        }
        #endregion

        #region Public functions

        
        public void initializeSubMeasurement()
        {
            // Rebuilds everything when any one list is null, so a later call after the lists exist
            // does nothing and keeps a NoOfSignalsSelected value set through the property.
            if ((_resultTypesUsed == null) || (_signalsSelected == null) || (_signalsUsed == null))
            {
                _resultTypesUsed = getResultTypesUsed();
                _signalsUsed = getSignalsUsed();
                _signalsSelected = getSignalsSelected();
                _noOfSignalsSelected = _signalsSelected.Count;
            }
        }
        #endregion
        
       
        #region Private functions

        private IList<TraceTypes> getResultTypesUsed()
        {
            IList<TraceTypes> resultTypes = new List<TraceTypes>();
            
            foreach (ITraceLte traceLte in TraceCollectionLte)
            {
                // Traces whose types filter to the same value count once, and the list keeps
                // first-seen order, e.g. three traces whose filtered types are X, Y, X yield [X,
                // Y].
                TraceTypes traceType = TraceTypeAccess.GetFilteredTraceType(traceLte.TraceParams.TraceType);
                if (!resultTypes.Contains(traceType))
                {
                    resultTypes.Add(traceType);
                }
            }
            return resultTypes;
        }

        private ISignalsSelected getSignalsSelected()
        {
            ISignalsSelected signalsSelected = new SignalsSelected();

            foreach (ITraceLte traceLte in TraceCollectionLte)
            {
                SignalTypes signalType = traceLte.SignalType;
                bool isSignalSelected = traceLte.SignalSelected;

                // Unselected traces are skipped, so a signal type appears here only if at least
                // one of its traces is selected.
                if (isSignalSelected)
                {
                    if (!signalsSelected.Contains(signalType))
                    {
                        signalsSelected.Add(signalType);
                    }
                }
            }
            return signalsSelected;
        }

        private ISignalsUsed getSignalsUsed()
        {
            ISignalsUsed signalsUsed = new SignalsUsed();

            foreach (ITraceLte traceLte in TraceCollectionLte)
            {
                SignalTypes signalType = traceLte.SignalType;
                if (!signalsUsed.Contains(signalType))
                {
                    signalsUsed.Add(signalType);
                }
            }
            return signalsUsed;
        }

        #endregion
        #region Properties

        public int NoOfSignalsSelected
        {
            get { return _noOfSignalsSelected; }
            // The setter overwrites the count without touching SignalsSelected, so the two can
            // disagree after a set.
            set
            {
                _noOfSignalsSelected = value; 
            }
        }

        public int NoOfSignalsUsed
        {
            get { return _noOfSignalsUsed; }
            set { _noOfSignalsUsed = value; }
        }

        public IList<TraceTypes> ResultTypesUsed
        {
            get { return _resultTypesUsed; }
        }

        public ISetupLte SetupLte
        {
            // Casts the base's setup field, which throws InvalidCastException if it holds
            // something that is not an ISetupLte.
            get { return (ISetupLte)_setupSpecialized; }
        }

        public ISignalsSelected SignalsSelected
        {
            get { return _signalsSelected; }
        }

        public ISignalsUsed SignalsUsed
        {
            get { return _signalsUsed; }
        }

        public ITraceCollectionLte TraceCollectionLte
        {
            get { return (ITraceCollectionLte)_traceCollection; }
        }

        #endregion
    }
}
