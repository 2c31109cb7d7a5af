/*
 * Display settings for one sub-measurement: units, graphical zoom, per-trace visibility
 * attributes, and which views are allowed and chosen. Init fills these from a sub-measurement,
 * adding one attribute entry per trace and picking the allowed options from the measurement type.
 * DataDisplayModeOptions constrains DataDisplayMode: the stored choice counts, and can change,
 * only under BOTH or MANY_TABLES. Otherwise the getter returns the single fixed mode.
 */
using System;
using System.Collections.Generic;
using Jalvanor.SRM3006.ObjectModel.Model;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
using Jalvanor.SRM3006.ObjectModel.ModelAdornments.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAdornments.ViewOptions
{
    [Serializable]
    public class ViewOptionsModel : IViewOptionsModel
    {
        #region private fields

        SRMUnit _displayUnitLevel;

        SRMUnit _resultUnitLevel;

        GraphicalZoomModel _graphicalZoom;

        /// <summary>
        /// Starts as NOTHING so the options setter can tell that no view has been chosen yet.
        /// </summary>
        DisplayMode _dataDisplayMode = DisplayMode.NOTHING;

        DisplayModeOptions _dataDisplayModeOptions;

        /// <summary>
        /// Zuordnung von Visibility-Attributen zu verschiedenen Readoutarten
        /// </summary>
        Dictionary<TraceTypes, ITraceAttributesModel> _traceAttributes;

        #endregion

        #region construction

        public ViewOptionsModel()
        {
            _traceAttributes = new Dictionary<TraceTypes, ITraceAttributesModel>();
            _graphicalZoom = new GraphicalZoomModel();
            _dataDisplayModeOptions = DisplayModeOptions.NONE;
        }

        public ViewOptionsModel( SRMUnit aDisplayUnitLevel, SRMUnit aResultUnitLevel, IGraphicalZoomModel aGraphicalZoom, DisplayMode aDataDisplayMode, DisplayModeOptions aDataDisplayModeOptions, IDictionary<TraceTypes, ITraceAttributesModel> aTraceAttributes )
        {
            _displayUnitLevel = aDisplayUnitLevel;
            _resultUnitLevel = aResultUnitLevel;
            _dataDisplayMode = aDataDisplayMode;
            _dataDisplayModeOptions = aDataDisplayModeOptions;
            // Both casts require these concrete types and throw InvalidCastException otherwise.
            // The dictionary is kept by reference, so Init's Clear also empties the caller's
            // dictionary. A null zoom makes Init throw.
            _graphicalZoom = (GraphicalZoomModel)aGraphicalZoom;
            _traceAttributes = (Dictionary<TraceTypes, ITraceAttributesModel>)aTraceAttributes;
        }

        #endregion

        #region methods

        /// <summary>
        /// Both units become the result unit, and the zoom gets its full range. The old trace
        /// attributes are then discarded before one entry is added per trace.
        /// </summary>
        public void Init( SRMUnit aResultUnitLevel, IDisplayRange aInitialDisplayRange, ISubMeasurement aSubMeasurement )
        {
            _graphicalZoom.SetFullRange( aInitialDisplayRange );

            _resultUnitLevel = aResultUnitLevel;
            _displayUnitLevel = aResultUnitLevel;

            _traceAttributes.Clear();

            if( aSubMeasurement.TraceCollection != null )
            {
                foreach( ITraceAsValues _traceBase in aSubMeasurement.TraceCollection )
                {
                    TraceTypes _traceType = _traceBase.TraceParams.TraceType;

                    Boolean _isVisible = true; // all traces except LTE are visible

                    if( aSubMeasurement.DatasetHeader.MeasurementType == MeasurementType.Lte )
                    {
                        SignalTypes _signalType = _traceType.GetSignalType();

                        // Non-Basic LTE traces start visible only if their signal is among the
                        // selected signals. This cast requires every LTE sub-measurement to
                        // implement ISubMeasurementLte.
                        _isVisible = ( _signalType == SignalTypes.Basic ? true : ( ( (ISubMeasurementLte)aSubMeasurement ).SignalsSelected.IndexOf( _signalType ) >= 0 ? true : false ) );
                    }

                    ITraceAttributesModel _traceAttributesModel = new TraceAttributesModel( _traceBase.TraceParams.TraceType );
                    _traceAttributesModel.Visible = _isVisible;

                    // Throws ArgumentException if two traces share a trace type.
                    _traceAttributes.Add( _traceType, _traceAttributesModel );
                }
            }

            // Going through the property lets a change to BOTH or MANY_TABLES pick a default view.
            // If the options equal the current ones, nothing changes and the earlier stored mode
            // is kept.
            switch( aSubMeasurement.DatasetHeader.MeasurementType )
            {
                case MeasurementType.Safety:
                case MeasurementType.SafetyCon:
                case MeasurementType.Scope:
                case MeasurementType.Spectrum:
                    this.DataDisplayModeOptions = DisplayModeOptions.BOTH;
                    break;
                case MeasurementType.LevelRecorder:
                case MeasurementType.Umts:
                case MeasurementType.Lte:
                    this.DataDisplayModeOptions = DisplayModeOptions.TABLE;
                    break;
                case MeasurementType.SpectrumSgram:
                    this.DataDisplayModeOptions = DisplayModeOptions.MANY_TABLES;
                    break;
                default:
                    this.DataDisplayModeOptions = DisplayModeOptions.NONE;
                    break;
            }
        }
        #endregion

        #region IViewOptionsModel

        public SRMUnit DisplayUnitLevel
        {
            get
            {
                return _displayUnitLevel;
            }
            set
            {
                if( _displayUnitLevel != value )
                {
                    _displayUnitLevel = value;
                }
            }
        }

        /// <summary>
        /// Returns the fixed mode under GRAPH, TABLE and NONE. It returns the stored choice under
        /// BOTH, MANY_TABLES or an unlisted value.
        /// </summary>
        public DisplayMode DataDisplayMode
        {
            get
            {
                switch( _dataDisplayModeOptions )
                {
                    case DisplayModeOptions.BOTH:
                        return _dataDisplayMode;
                    case DisplayModeOptions.GRAPH:
                        return DisplayMode.GRAPH;
                    case DisplayModeOptions.TABLE:
                        return DisplayMode.TABLE;
                    case DisplayModeOptions.MANY_TABLES:
                        return _dataDisplayMode;
                    case DisplayModeOptions.NONE:
                        return DisplayMode.NOTHING;
                    default:
                        return _dataDisplayMode;
                }
            }
            // Compares against the effective mode. The value is stored only when the options allow
            // a choice, so assignments under GRAPH, TABLE or NONE are dropped.
            set
            {
                if( this.DataDisplayMode != value )
                {
                    if( _dataDisplayModeOptions == DisplayModeOptions.BOTH )
                    {
                        _dataDisplayMode = value;
                    }
                    if( _dataDisplayModeOptions == DisplayModeOptions.MANY_TABLES )
                    {
                        _dataDisplayMode = value;
                    }
                }
            }
        }

        public DisplayModeOptions DataDisplayModeOptions
        {
            get
            {
                return _dataDisplayModeOptions;
            }
            set
            {
                if( _dataDisplayModeOptions != value )
                {
                    _dataDisplayModeOptions = value;

                    // With no view chosen yet, BOTH defaults to GRAPH and MANY_TABLES defaults to
                    // TABLE, so the getter has a concrete view to return.
                    if( value == DisplayModeOptions.BOTH && _dataDisplayMode == DisplayMode.NOTHING )
                    {
                        _dataDisplayMode = DisplayMode.GRAPH;
                    }
                    if( value == DisplayModeOptions.MANY_TABLES && _dataDisplayMode == DisplayMode.NOTHING )
                    {
                        _dataDisplayMode = DisplayMode.TABLE;
                    }
                }
            }
        }

        public SRMUnit ResultUnitLevel
        {
            get
            {
                return _resultUnitLevel;
            }
        }

        public IGraphicalZoomModel GraphicalZoom
        {
            get
            {
                return _graphicalZoom;
            }
        }

        /// <summary>
        /// Returns the live dictionary, so callers edit visibility in place, and Init replaces its
        /// contents.
        /// </summary>
        public Dictionary<TraceTypes, ITraceAttributesModel> TraceAttributes
        {
            get
            {
                return _traceAttributes;
            }
        }
        #endregion
    }
}
