using System;
using System.Drawing;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Screenshots.Interfaces
{
    /// <summary>
    /// Interface of SubMeasurement Screenshot
    /// </summary>
    public interface ISubMeasurementScreenshotTzm : 
        ISubMeasurementTzm
    {
        /// <summary>
        /// Add a image to image list
        /// </summary>
        /// <returns>True if supported by SRM3006, otherwise False</returns>
        Boolean AddImage(Image img);

        /// <summary>
        /// Screenshot
        /// </summary>
        Image Screenshot { get; }

        /// <summary>
        /// Storing date of screenshot
        /// </summary>
        DateTime StoringDate { get; set; }

    }
}
