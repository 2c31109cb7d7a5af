/*
 * Wraps a zoom model and raises Changed with "Zoom" whenever the visible range may have moved.
 * Range state lives only in the wrapped model; this class forwards each call to it and decides
 * whether to notify. SetFullRange and Reset always notify, ZoomIn notifies only for a range that
 * differs from the current one, and ZoomOut notifies only when the model reports that it zoomed
 * out.
 */
using System;
using System.Xml.Serialization;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
using Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces;
using Jalvanor.SRM3006.ObjectModel.ModelAdornments.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAccess.ViewOptions
{
    public class GraphicalZoom : IGraphicalZoom, IGraphicalZoomModel
    {
        private IGraphicalZoomModel _graphicalZoomModel;

        public event ModelChangeHandler Changed;

        public GraphicalZoom(IGraphicalZoomModel aGraphicalZoomModel)
        {
            _graphicalZoomModel = aGraphicalZoomModel;
        }

        /// <summary>
        /// The event fires even if the new full range equals the old one.
        /// </summary>
        public void SetFullRange(IDisplayRange aFullDisplayRange)
        {
            _graphicalZoomModel.SetFullRange(aFullDisplayRange);            

            if (Changed != null)
            {
                Changed("Zoom");
            }
        }

        public void ZoomIn(IDisplayRange aDisplayRange)
        {
            // Equality is decided by the range's Equals. Zooming into the current range neither
            // pushes it to the model nor raises the event.
            if (aDisplayRange.Equals(_graphicalZoomModel.CurrentRange) == false)
            {
                _graphicalZoomModel.ZoomIn(aDisplayRange);
                
                if (Changed != null)
                {
                    Changed("Zoom");
                }
            }
        }

        /// <summary>
        /// Returns the model's result, so false means nothing changed and no event was raised.
        /// </summary>
        public bool ZoomOut()
        {
            if (_graphicalZoomModel.ZoomOut() == true)
            {
                if (Changed != null)
                {
                    Changed("Zoom");
                }
                return true;
            }

            return false;
        }

        public IDisplayRange CurrentRange
        {
            get { return _graphicalZoomModel.CurrentRange; }
        }

        public IDisplayRange FullRange 
        { 
            get { return _graphicalZoomModel.FullRange; }
        }

        /// <summary>
        /// Unlike ZoomIn, this notifies whether or not the model was zoomed.
        /// </summary>
        public void Reset()
        {
            _graphicalZoomModel.Reset();
            
            if (Changed != null)
            {
                Changed("Zoom");
            }
        }

        public bool IsZoomed
        {
            get { return _graphicalZoomModel.IsZoomed; }
        }
    }
}
