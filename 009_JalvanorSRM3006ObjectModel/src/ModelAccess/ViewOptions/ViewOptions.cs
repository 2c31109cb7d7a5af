/*
 * Wraps an IViewOptionsModel and exposes its display settings, raising Changed with a
 * "ViewOptions."-prefixed tag when a setting changes. Trace styling is kept at three levels: the
 * model's per-trace-type attributes, a merged entry per filtered result type, and an entry per
 * signal type other than Unknown and Basic. Edits to a result-type or signal entry are pushed down
 * to every matching per-trace entry by PerformAttributeChanges. Changed is raised for such an edit
 * only if a per-trace entry raised its own Changed event during that push.
 */
using System.Collections.Generic;
using Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces;
using Jalvanor.SRM3006.ObjectModel.ModelAdornments.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
using Jalvanor.SRM3006.ObjectModel.ModelAdornments.ViewOptions;

namespace Jalvanor.SRM3006.ObjectModel.ModelAccess.ViewOptions
{
    public class ViewOptions : IViewOptions, IViewOptionsModel
    {
        #region members

        /// <summary>
        /// Lowest level, wrapping the model's dictionary; PerformAttributeChanges writes into these
        /// entries and never reads from them.
        /// </summary>
        private TraceAttributesCollection _traceAttributes;
        /// <summary>
        /// Built locally, not stored in the model: one entry per filtered trace type, merged from
        /// every trace type that maps to it.
        /// </summary>
        private TraceAttributesCollection _resultTypeAttributes;
        /// <summary>
        /// One entry per signal type found among the trace types, excluding Unknown and Basic.
        /// </summary>
        private SignalAttributesCollection _signalAttributes;
        /// <summary>
        /// Set by TraceAttributes_Changed and cleared before each push, so after a push it tells
        /// whether any per-trace entry reported a change.
        /// </summary>
        private bool _traceAttributesChanged;
        /// <summary>
        /// Every scalar property below reads and writes through this model; this class keeps no
        /// copies of those values.
        /// </summary>
        private IViewOptionsModel _viewOptionsModel;
        /// <summary>
        /// Wrapper around the model's zoom; its Changed events are re-raised from this class with
        /// the "ViewOptions." prefix.
        /// </summary>
        private GraphicalZoom _graphicalZoom;

        #endregion

        #region events
        public event ModelChangeHandler Changed;
        #endregion

        #region construction

        /// <summary>
        /// Seeds the result-type and signal levels from the current trace attributes. Example:
        /// trace types A (visible) and B (hidden) both filter to F; the entry for F takes color and
        /// width from whichever of A or B is enumerated first, and its visibility is the OR of
        /// both, so it is true.
        /// </summary>
        public ViewOptions(IViewOptionsModel aViewOptionsModel)
        {
            _viewOptionsModel = aViewOptionsModel;

            _traceAttributes = new TraceAttributesCollection(_viewOptionsModel.TraceAttributes);

            // Both upper levels start empty and are filled only by the loop below.
            _resultTypeAttributes = new TraceAttributesCollection(new System.Collections.Generic.Dictionary<TraceTypes, ITraceAttributesModel>());

            _signalAttributes = new SignalAttributesCollection(new System.Collections.Generic.Dictionary<SignalTypes, ITraceAttributesModel>());

            foreach (TraceTypes tt in _traceAttributes.Keys)
            {
                TraceTypes ftraceType = TraceTypeAccess.GetFilteredTraceType(tt);
                SignalTypes signal = SignalTypeAccess.GetSignalType(tt);
                if (_resultTypeAttributes.ContainsKey(ftraceType))
                {
                    _resultTypeAttributes[ftraceType].Visible = _resultTypeAttributes[ftraceType].Visible || _traceAttributes[tt].Visible;
                }
                else
                {
                    // The first trace type seen for a filtered type supplies that entry's color
                    // and line width; later ones only OR in their visibility.
                    ITraceAttributesModel tam = new TraceAttributesModel(ftraceType) {
                        ColorAsString = _traceAttributes[tt].ColorAsString,
                        LineWidth = _traceAttributes[tt].LineWidth,
                        Visible = _traceAttributes[tt].Visible };

                    _resultTypeAttributes.Add(ftraceType, new TraceAttributes(tam));
                }

                // Trace types whose signal is Unknown or Basic get no signal entry, so
                // PerformAttributeChanges lets only their result type decide their visibility.
                if ((signal != SignalTypes.Unknown) && (signal != SignalTypes.Basic))
                {
                    if (_signalAttributes.ContainsKey(signal))
                    {
                        _signalAttributes[signal].Visible = _signalAttributes[signal].Visible || _traceAttributes[tt].Visible;
                    }
                    else
                    {
                        // The signal entry is constructed with the trace type tt of the first
                        // trace met for that signal, not with the signal value.
                        ITraceAttributesModel tam =
                            new TraceAttributesModel(tt) {
                                ColorAsString = _traceAttributes[tt].ColorAsString,
                                LineWidth = _traceAttributes[tt].LineWidth,
                                Visible = _traceAttributes[tt].Visible };

                        _signalAttributes.Add(signal, new TraceAttributes(tam));
                    }
                }
            }

            // Subscriptions are made only after all three collections are complete, so the seeding
            // above raises no handler in this class.
            SetInternalChangeEvents();
        }

        /// <summary>
        /// Casts each entry to TraceAttributes, so every entry must be of that concrete type or an
        /// InvalidCastException is thrown. Also creates the zoom wrapper.
        /// </summary>
        private void SetInternalChangeEvents()
        {
            foreach (TraceTypes tt in _traceAttributes.Keys)
            {
                ((TraceAttributes)_traceAttributes[tt]).Changed += TraceAttributes_Changed;
            }
            foreach (TraceTypes tt in _resultTypeAttributes.Keys)
            {
                ((TraceAttributes)_resultTypeAttributes[tt]).Changed += ResultTypeAttributes_Changed;
            }
            foreach (SignalTypes st in _signalAttributes.Keys)
            {
                ((TraceAttributes)_signalAttributes[st]).Changed += SignalAttributes_Changed;
            }
            _graphicalZoom = new GraphicalZoom(_viewOptionsModel.GraphicalZoom);
            _graphicalZoom.Changed += new ModelChangeHandler(GraphicalZoom_Changed);
        }
        #endregion


        #region IViewOptions Members

        /// <summary>
        /// Forwards to the model, then rebuilds only the per-trace collection and the zoom wrapper
        /// with new subscriptions; the result-type and signal collections keep the entries built by
        /// the constructor.
        /// </summary>
        public void Init(SRMUnit aResultUnitLevel, IDisplayRange aInitialDisplayRange, ISubMeasurement aSubMeasurement)
        {
            _viewOptionsModel.Init(aResultUnitLevel, aInitialDisplayRange, aSubMeasurement);
            // The trace set is rebuilt from the model's trace dictionary before resubscribing.
            _traceAttributes = new TraceAttributesCollection(_viewOptionsModel.TraceAttributes);
            foreach (TraceTypes tt in _traceAttributes.Keys)
            {
                ((TraceAttributes)_traceAttributes[tt]).Changed += TraceAttributes_Changed;
            }
            _graphicalZoom = new GraphicalZoom(_viewOptionsModel.GraphicalZoom);
            _graphicalZoom.Changed += new ModelChangeHandler(GraphicalZoom_Changed);
        }

        /// <summary>
        /// Raises "ViewOptions.Unit" only when the value actually differs.
        /// </summary>
        public SRMUnit DisplayUnitLevel
        {
            get
            {
                return _viewOptionsModel.DisplayUnitLevel;
            }
            set
            {
                if (_viewOptionsModel.DisplayUnitLevel != value)
                {
                    _viewOptionsModel.DisplayUnitLevel = value;
                    Changed?.Invoke("ViewOptions.Unit");
                }
            }
        }

        public DisplayMode DataDisplayMode
        {
            get
            {
                return _viewOptionsModel.DataDisplayMode;
            }
            set
            {
                // Compares through the property getter, which reads the same model value.
                if (DataDisplayMode != value)
                {
                    _viewOptionsModel.DataDisplayMode = value;
                    Changed?.Invoke("ViewOptions.DataDisplayMode");
                }
            }
        }

        /// <summary>
        /// Raises no Changed event. Choosing an option while the display mode is NOTHING also picks
        /// a matching mode.
        /// </summary>
        public DisplayModeOptions DataDisplayModeOptions
        {
            get
            {
                return _viewOptionsModel.DataDisplayModeOptions;
            }
            set
            {
                if (_viewOptionsModel.DataDisplayModeOptions != value)
                {
                    _viewOptionsModel.DataDisplayModeOptions = value;
                    // Example: switching to BOTH while the mode is NOTHING sets it to GRAPH;
                    // switching to MANY_TABLES sets it to TABLE; any other existing mode is left
                    // alone.
                    if (value == DisplayModeOptions.BOTH && _viewOptionsModel.DataDisplayMode == DisplayMode.NOTHING)
                    {
                        _viewOptionsModel.DataDisplayMode = DisplayMode.GRAPH;
                    }

                    if (value == DisplayModeOptions.MANY_TABLES && _viewOptionsModel.DataDisplayMode == DisplayMode.NOTHING)
                    {
                        _viewOptionsModel.DataDisplayMode = DisplayMode.TABLE;
                    }
                }
            }
        }

        public SRMUnit ResultUnitLevel
        {
            get { return _viewOptionsModel.ResultUnitLevel; }
        }

        public IGraphicalZoomModel GraphicalZoom
        {
            get { return _graphicalZoom; }
        }

        /// <summary>
        /// The collections are returned as held, so callers edit these same entries, and those
        /// edits fire the handlers below.
        /// </summary>
        public Dictionary<TraceTypes, ITraceAttributesModel> TraceAttributes
        {
            get { return _traceAttributes; }
        }
        public Dictionary<TraceTypes, ITraceAttributesModel> ResultTypeAttributes
        {
            get { return _resultTypeAttributes; }
        }
        public Dictionary<SignalTypes, ITraceAttributesModel> SignalAttributes
        {
            get { return _signalAttributes; }
        }

        /// <summary>
        /// Resets every result-type entry to its defaults and makes a signal visible only if
        /// aSignalsSelected contains it (IndexOf &gt;= 0), then pushes all levels down and raises a
        /// single "ViewOptions.Trace.Defaults".
        /// </summary>
        public void TraceAttributesToDefaults(ISignalsSelected aSignalsSelected)
        {
            foreach (TraceTypes tt in _resultTypeAttributes.Keys)
            {
                _resultTypeAttributes[tt].SetToDefaults();
            }

            foreach (SignalTypes st in _signalAttributes.Keys)
            {
                _signalAttributes[st].Visible = (aSignalsSelected.IndexOf(st) >= 0);
            }

            PerformAttributeChanges();
            if (Changed != null)
            {
                Changed("ViewOptions.Trace.Defaults");
            }
        }
        #endregion // IViewOptions Members

        #region event handling
        /// <summary>
        /// Re-raises the zoom's change tag with the "ViewOptions." prefix.
        /// </summary>
        private void GraphicalZoom_Changed(string aChange)
        {
            Changed?.Invoke("ViewOptions." + aChange);
        }

        /// <summary>
        /// Only records that a per-trace entry changed; the result-type and signal handlers decide
        /// whether to raise Changed.
        /// </summary>
        private void TraceAttributes_Changed(string aChange)
        {
            _traceAttributesChanged = true;
        }

        /// <summary>
        /// Clears the flag, pushes the edit down, and raises Changed only if some per-trace entry
        /// reported a change. Example: hiding a result type whose traces are already hidden may
        /// leave the flag false and raise nothing.
        /// </summary>
        private void ResultTypeAttributes_Changed(string aChange)
        {
            _traceAttributesChanged = false;
            PerformAttributeChanges();
            if (_traceAttributesChanged)
                Changed?.Invoke("ViewOptions." + aChange);
        }

        /// <summary>
        /// Same flow as ResultTypeAttributes_Changed, for edits to a signal entry.
        /// </summary>
        private void SignalAttributes_Changed(string aChange)
        {
            _traceAttributesChanged = false;
            PerformAttributeChanges();
            if (_traceAttributesChanged)
                Changed?.Invoke("ViewOptions." + aChange);
        }

        /// <summary>
        /// Each trace type takes color and line width from its filtered result type. It is visible
        /// only if that result type is visible and its signal either has no entry or is visible.
        /// Example: result type visible and signal hidden gives a hidden trace. Requires an entry
        /// in _resultTypeAttributes for every filtered type of the current traces.
        /// </summary>
        private void PerformAttributeChanges()
        {
            foreach (TraceTypes tt in _traceAttributes.Keys)
            {
                TraceTypes ftraceType = TraceTypeAccess.GetFilteredTraceType(tt);
                SignalTypes signal = SignalTypeAccess.GetSignalType(tt);
                _traceAttributes[tt].ColorAsString = _resultTypeAttributes[ftraceType].ColorAsString;
                _traceAttributes[tt].LineWidth = _resultTypeAttributes[ftraceType].LineWidth;
                _traceAttributes[tt].Visible = (_resultTypeAttributes[ftraceType].Visible &&
                    ((!_signalAttributes.ContainsKey(signal)) || (_signalAttributes[signal].Visible)));
            }
        }
        #endregion // event handling
    }
}
