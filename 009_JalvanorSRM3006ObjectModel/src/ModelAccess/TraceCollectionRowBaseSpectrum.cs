/*
 * Gives typed access to one row of a spectrum trace collection. A row is a collection plus a row
 * index, and every trace property returns that row's value cast to ITraceValueSpectrum. Most
 * properties delegate to the base row and only narrow the type. Ref reads the collection directly
 * and falls back to a fresh value from CreateNew when that trace is absent.
 */
using Jalvanor.SRM3006.ObjectModel.Model;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
using Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAccess
{
    // 7.2: hier aufgezaehlte Traces
    public class TraceCollectionRowBaseSpectrum : TraceCollectionRowBase, ITraceCollectionRowBaseSpectrum
    {
        // wird von OffsetTable verwendet
        public TraceCollectionRowBaseSpectrum(ITraceCollectionSpectrum aTraceCollection, int aRowIndex) : 
            base(aTraceCollection, aRowIndex)
        {
        }

        /// <summary>
        /// Factory override that returns the spectrum value type; Ref relies on it so that its
        /// placeholder passes the ITraceValueSpectrum cast.
        /// </summary>
        override protected ITraceValue CreateNew()
        {
            return new TraceValueSpectrum();
        }

        /// <summary>
        /// These members hide the base ones with new, so code holding the row as
        /// TraceCollectionRowBase still gets the untyped base values. Each cast throws
        /// InvalidCastException if the base returns a value that is not a spectrum value.
        /// </summary>
        public new ITraceValueSpectrum Act { get { return (ITraceValueSpectrum)base.Act; } }
        public new ITraceValueSpectrum Avg { get { return (ITraceValueSpectrum)base.Avg; } }
        public new ITraceValueSpectrum Max { get { return (ITraceValueSpectrum)base.Max; } }
        public new ITraceValueSpectrum MaxPeak { get { return (ITraceValueSpectrum)base.MaxPeak; } }
        public new ITraceValueSpectrum MaxRMS { get { return (ITraceValueSpectrum)base.MaxRMS; } }
        public new ITraceValueSpectrum Min { get { return (ITraceValueSpectrum)base.Min; } }
        public new ITraceValueSpectrum MnA { get { return (ITraceValueSpectrum)base.MnA; } }
        public new ITraceValueSpectrum MxA { get { return (ITraceValueSpectrum)base.MxA; } }
        public new ITraceValueSpectrum Peak { get { return (ITraceValueSpectrum)base.Peak; } }

        public new ITraceValueSpectrum Ref 
        {
            get
            {
                // When the Ref trace is absent, a new blank value is created on every read, so
                // changes made to it are not kept in the collection.
                if (!_traceCollection.IsTraceAvailable(TraceTypes.Ref))
                {
                    return (ITraceValueSpectrum)CreateNew();
                }
                // Otherwise the row index selects this row's entry from the Ref trace of the
                // shared collection.
                return (ITraceValueSpectrum)_traceCollection.GetTrace(TraceTypes.Ref)[_rowIndex];
            }
        }

        public new ITraceValueSpectrum RMS { get { return (ITraceValueSpectrum)base.RMS; } }
        public new ITraceValueSpectrum SpA { get { return (ITraceValueSpectrum)base.SpA; } }
        public new ITraceValueSpectrum Std { get { return (ITraceValueSpectrum)base.Std; } }

        /// <summary>
        /// gibt den Zugriff auf einen Trace per TraceType; die Anzahl der Traces moegen unterschiedlich sein
        /// bei Spectrum sind immer alle da
        /// </summary>
        public new ITraceValueSpectrum getValue(TraceTypes aTraceType)
        {
            return (ITraceValueSpectrum)base.getValue(aTraceType);
        }
    }
}
