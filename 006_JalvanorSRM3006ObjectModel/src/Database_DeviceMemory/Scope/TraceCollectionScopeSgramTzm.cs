/*
 * Holds the traces of a scope spectrogram, capped at 50000 entries, along with an overdriven flag,
 * a trace type and a maximum number of values. Adding a trace is refused with a localized
 * LastError message once the cap is reached; otherwise the request is passed on to the underlying
 * trace list. Clone starts from the base clone, copies the three fields, and then appends a clone
 * of each trace. The whole clone returns null if the base result or any trace clone has the wrong
 * type.
 */
using System;
using System.Collections.Generic;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Scope.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Scope
{
    /// <summary>
    /// This is a Collection of <see cref="Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Scope.Interfaces.ITraceScopeSgramTzm"/>.
    /// </summary>
    /// <docpath>Bilder/datenbasis/Scope/TraceCollection/</docpath>
    public class TraceCollectionScopeSgramTzm : TraceCollectionTzm<ITraceScopeSgramTzm, ITraceScopeValueTzm>, ITraceCollectionScopeSgramTzm
    {
        #region Fields
        /// <summary>
        /// Hides any inherited constant with the same name; MaxTraces and TryAddTrace in this class
        /// read this value.
        /// </summary>
        protected const int _maxTraces = 50000;
        private bool _overdriven;
        private TraceType _traceType;
        private int _maxNumberOfValues;
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="TraceCollectionScopeSgramTzm"/> class.
        /// </summary>
        /// <docpath>resources/_res_Bilder/datenbasis/Scope/TraceCollection/TraceCollectionScopeSgramTzm/ctor.jpg</docpath>
        public TraceCollectionScopeSgramTzm()
        {
        }


        /// <summary>
        /// Returns a new instance with default field values. The overdriven flag, trace type and
        /// maximum value count are not carried over here.
        /// </summary>
        protected override ITraceCollectionTzm<ITraceScopeSgramTzm, ITraceScopeValueTzm> CreateNew()
        {
            return new TraceCollectionScopeSgramTzm();
        }


        /// <summary>
        /// Erzeugt ein neues <see cref="Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Scope.Interfaces.ITraceCollectionScopeSgramTzm"/>  Objekt welches eine Kopie dieser Instanz ist.
        /// </summary>
        /// <returns>Ein neues Objekt, welches eine Kopie dieser Instanz ist.</returns>
        /// <docpath>resources/_res_Bilder/datenbasis/Scope/TraceCollection/TraceCollectionScopeSgramTzm/Clone.jpg</docpath>
        public override object Clone()
        {
            // A base result that is not this concrete type yields null instead of a collection of
            // the wrong type.
            TraceCollectionScopeSgramTzm collection = base.Clone() as TraceCollectionScopeSgramTzm;

            if (collection == null)
                return null;

            // Fields are copied directly through the private members, so this path skips
            // TrySetMaxNumberOfValues.
            collection._overdriven = _overdriven;
            collection._traceType = _traceType;
            collection._maxNumberOfValues = _maxNumberOfValues;

            // The traces are deep-copied one at a time and added with AddTrace. If any trace clone
            // is not an ITraceScopeSgramTzm, the partly filled collection is dropped and null is
            // returned.
            foreach (ITraceScopeSgramTzm trace in Traces)
            {
                ITraceScopeSgramTzm traceClone = trace.Clone() as ITraceScopeSgramTzm;

                if (traceClone == null)
                    return null;

                collection.AddTrace(traceClone);
            }
            return collection;
        }
        
        /// <summary>
        /// Versucht eine Kurvenabschnitt hinzuzufuegen. 
        /// </summary>
        /// <param name="trace">Der Kurvenabschnitt welcher hinzugefuegt werden soll.</param>
        /// <returns><strong>true</strong> Wenn das Hinzufuegen erfolgreich war.</returns>
        /// <docpath>resources/_res_Bilder/datenbasis/Scope/TraceCollection/TraceCollectionScopeSgramTzm/TryAddTrace.jpg</docpath>
        public override bool TryAddTrace(ITraceScopeSgramTzm trace)
        {
            // Uses >= so that exactly 50000 traces fit. With 50000 already stored, the next call
            // sets LastError and returns false without touching the list.
            if (Traces.Count >= _maxTraces)
            {
                LastError = LanguagePicker.Instance.GetValueForID("ID_MaxNumberOfTraceEntriesReached");
                return false;
            }

            // The list's own TryAdd decides the final result, so it can still refuse a trace below
            // the cap.
            return Traces.TryAdd(trace);
        }




        /// <summary>
        /// Maximale Anzahl der <see cref="Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Scope.Interfaces.ITraceScopeSgramTzm"/>
        /// </summary>
        /// <value>Die maximale Anzahl der Kurvenabschnitte.</value>
        /// <docpath>resources/_res_Bilder/datenbasis/Scope/TraceCollection/TraceCollectionScopeSgramTzm /MaxTraces.jpg</docpath>
        public int MaxTraces
        {
            get { return _maxTraces; }
        }

        /// <summary>
        /// Gibt an ob dieses <see cref="ITraceCollectionScopeSgramTzm"/>-Objekt übersteuert wurde.
        /// </summary>
        /// <docpath>resources/_res_Bilder/datenbasis/Scope/TraceCollection/TraceCollectionScopeSgramTzm/Overdriven.jpg</docpath>
        public bool Overdriven
        {
            get { return _overdriven; }
            set { _overdriven = value; }
        }

       
        public ITraceScopeSgramTzm GetTrace(TraceType traceType)
        {
            return null;
        }


        public TraceType TraceType
        {
            get { return _traceType; }
            set { _traceType = value; }
        }

        public int MaxNumberOfValues
        {
            get { return _maxNumberOfValues; }
        }

        /// <summary>
        /// Converts a failed try into an ArgumentException carrying LastError. Because the try
        /// method below accepts every value, this method does not throw as written.
        /// </summary>
        public void SetMaxNumberOfValues(int maxNumbersOfValues)
        {
            if (!TrySetMaxNumberOfValues(maxNumbersOfValues))
                throw new ArgumentException(LastError);
        }
        /// <summary>
        /// Any int, including zero or a negative number, is stored without a check, and the method
        /// reports success.
        /// </summary>
        public bool TrySetMaxNumberOfValues(int maxNumbersOfValues)
        {
            _maxNumberOfValues = maxNumbersOfValues;

            return true;
        }

        /// <summary>
        /// Besides the base comparison, this only checks that the other collection is a scope
        /// spectrogram collection. The overdriven flag, trace type and maximum value count do not
        /// affect equality.
        /// </summary>
        public override bool Equals(ITraceCollectionTzm<ITraceScopeSgramTzm, ITraceScopeValueTzm> other)
        {
            if (!base.Equals(other))
                return false;

            ITraceCollectionScopeSgramTzm otherAsSpectrumTraceCollection = 
                other as ITraceCollectionScopeSgramTzm;

            if (otherAsSpectrumTraceCollection == null)
                return false;
                        
            return true;
        }
    }
}
