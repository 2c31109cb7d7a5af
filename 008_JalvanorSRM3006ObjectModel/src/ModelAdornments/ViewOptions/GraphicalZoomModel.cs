using System;
using System.Collections.Generic;
using Jalvanor.SRM3006.ObjectModel.ModelAdornments.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAdornments.ViewOptions
{
    /// <summary>
    /// Keeps the full display range and a stack of zoomed ranges; the current range is the last
    /// zoomed one, or the full range when not zoomed.
    /// </summary>
    [Serializable]
    public class GraphicalZoomModel : IGraphicalZoomModel
    {
        #region private fields

        private IDisplayRange _fullRange;
        private readonly List<IDisplayRange> _zoomRanges;

        #endregion


        #region constructor

        /// <summary>
        /// Starts unzoomed with an empty full range.
        /// </summary>
        public GraphicalZoomModel()
        {
            _fullRange = new DisplayRange(0, 0, 0, 0);
            _zoomRanges = new List<IDisplayRange>();
        }

        #endregion


        #region IGraphicalZoomModel Members

        public IDisplayRange CurrentRange
        {
            get { return _zoomRanges.Count > 0 ? _zoomRanges[_zoomRanges.Count - 1] : _fullRange; }
        }

        public IDisplayRange FullRange
        {
            get { return _fullRange; }
        }

        /// <summary>
        /// A new full range drops all zoom levels.
        /// </summary>
        public void SetFullRange(IDisplayRange aFullDisplayRange)
        {
            _fullRange = aFullDisplayRange;
            _zoomRanges.Clear();
        }

        public void Reset()
        {
            _zoomRanges.Clear();
        }

        public void ZoomIn(IDisplayRange aDisplayRange)
        {
            _zoomRanges.Add(aDisplayRange);
        }

        /// <summary>
        /// Leaves the last zoom level; false when there was none.
        /// </summary>
        public bool ZoomOut()
        {
            if (_zoomRanges.Count == 0)
                return false;
            _zoomRanges.RemoveAt(_zoomRanges.Count - 1);
            return true;
        }

        public bool IsZoomed
        {
            get { return _zoomRanges.Count > 0; }
        }

        #endregion
    }
}
