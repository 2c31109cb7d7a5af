/*
 * A dataset that carries a screenshot image and a flag telling whether it has been read. One
 * constructor takes a frame, dataset info and image and sets the flag true; the other takes both
 * the image and the flag from a Tzm screenshot sub-measurement.
 */
using System;
using System.Drawing;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Screenshots.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Model
{
    [Serializable]
    public class Screenshot : Dataset, IScreenshot
    {
        private readonly Image _screenshot;
        private bool _isScreenshotRead;

        public Screenshot(IMeasurementFrame aMeasurementFrame, IDatasetInfo aDatasetInfo, Image aScreenshot)
            : base(aMeasurementFrame, aDatasetInfo)
        {
            _screenshot = aScreenshot;
            _isScreenshotRead = true;
        }

        /// <summary>
        /// Copies the read flag from the source's IsSubDataReadTzm and keeps the source's image
        /// reference unchanged.
        /// </summary>
        public Screenshot(ISubMeasurementScreenshotTzm aSubMeasurementScreenshotTzm)
            : base(aSubMeasurementScreenshotTzm)
        {
            _isScreenshotRead = aSubMeasurementScreenshotTzm.IsSubDataReadTzm;
            _screenshot = aSubMeasurementScreenshotTzm.Screenshot;
        }

        #region IScreenshot Members

        public bool IsScreenshotRead
        {
            get { return _isScreenshotRead; }
        }

        public Image ScreenshotImage
        {
            get { return _screenshot; }
        }

        #endregion
    }
}
