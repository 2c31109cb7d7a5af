/*
 * Wraps trace attribute models for use as view options. The two dictionaries copy every key of a
 * given dictionary and pair it with a new TraceAttributes around the same model, and each wrapper
 * forwards reads and writes to that model. Setters write only when the value changes and then
 * raise Changed with a fixed property tag, so listeners hear only of real changes.
 */
using System.Collections.Generic;
using Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces;

using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
using Jalvanor.SRM3006.ObjectModel.ModelAdornments.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAccess.ViewOptions
{
    /// <summary>
    /// Traceattributes collection
    /// </summary>
    public class TraceAttributesCollection : Dictionary<TraceTypes, ITraceAttributesModel>, ITraceAttributesCollection
    {
        /// <summary>
        /// The wrappers hold the model references from the source dictionary, so changes made
        /// through them reach those same models. Keys are unique in the source, so Add never meets
        /// a duplicate.
        /// </summary>
        public TraceAttributesCollection(Dictionary<TraceTypes, ITraceAttributesModel> aTraceAttributesModelCollection)
        {
            foreach (TraceTypes trace in aTraceAttributesModelCollection.Keys)
            {
                this.Add(trace, new TraceAttributes(aTraceAttributesModelCollection[trace]));
            }
        }
    }

    public class SignalAttributesCollection : Dictionary<SignalTypes, ITraceAttributesModel>, ISignalAttributesCollection
    {
        /// <summary>
        /// Works like the trace collection, keyed by signal type instead of trace type.
        /// </summary>
        public SignalAttributesCollection(Dictionary<SignalTypes, ITraceAttributesModel> aSignalAttributesModelCollection)
        {
            foreach (SignalTypes trace in aSignalAttributesModelCollection.Keys)
            {
                this.Add(trace, new TraceAttributes(aSignalAttributesModelCollection[trace]));
            }
        }
    }

    /// <summary>
    /// Trace attributes
    /// </summary>
    public class TraceAttributes : ITraceAttributes
    {
        /// <summary>
        /// Underlying model; every property reads from it and writes to it.
        /// </summary>
        private ITraceAttributesModel _traceAttributes;

        /// <summary>
        /// Delegate called when one property has been modified.
        /// </summary>
        public event ModelChangeHandler Changed;

        public TraceAttributes(ITraceAttributesModel aTraceAttributes)
        {
            _traceAttributes = aTraceAttributes;
        }

        public TraceTypes TraceType
        {
            get
            {
                return _traceAttributes.TraceType;
            }
        }

        public bool Visible
        {
            set
            {
                // Because equal values are skipped, setting Visible to its current value raises no
                // event.
                if (_traceAttributes.Visible != value)
                {
                    _traceAttributes.Visible = value;

                    if (this.Changed != null)
                    {
                        this.Changed("Trace.Visible");
                    }
                }
            }
            get
            {
                return _traceAttributes.Visible;
            }
        }

        public string ColorAsString
        {
            set
            {
                // Equals is called on the stored string, so the comparison is ordinal and
                // case-sensitive.
                if (!_traceAttributes.ColorAsString.Equals(value))
                {
                    _traceAttributes.ColorAsString = value;

                    if (this.Changed != null)
                    {
                        // The tag is Trace.Color, not the property name.
                        this.Changed("Trace.Color");
                    }
                }
            }
            get
            {
                return _traceAttributes.ColorAsString;
            }
        }

        public int LineWidth
        {
            set
            {
                if (_traceAttributes.LineWidth != value)
                {
                    _traceAttributes.LineWidth = value;

                    if (this.Changed != null)
                    {
                        this.Changed("Trace.LineWidth");
                    }
                }
            }
            get
            {
                return _traceAttributes.LineWidth;
            }
        }

        public void SetToDefaults()
        {
            // Resets the model directly and raises no Changed event, so listeners are not told of
            // the reset.
            _traceAttributes.SetToDefaults();
        }
    }
}
