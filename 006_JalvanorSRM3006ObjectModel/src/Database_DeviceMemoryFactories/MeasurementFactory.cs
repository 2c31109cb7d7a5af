/*
 * Builds device-memory measurement objects: either a plain new measurement, or a screenshot
 * measurement that is created together with a sub-measurement at sub-index 1 sharing its index,
 * serial and type.
 */
using System;
using System.Linq;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Screenshots.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Screenshots;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemoryFactories
{
  internal class MeasurementFactory
  {
    public IMeasurementNewTzm CreateMeasurementNew(IndexInfoTzm info, String serial, MeasurementTypeTzm type)
    {
      return new MeasurementNewTzm(info, serial, type);
    }
    public IMeasurementNewScreenshotTzm CreateMeasurementNewScreenshot(IndexInfoTzm info, String serial, MeasurementTypeTzm type)
    {
      //Screenshot im Memory muss immer ein Measurement mit Index .1 haben
      IMeasurementNewScreenshotTzm screenshot = new MeasurementNewScreenshotTzm(info, serial, type);
      // If the screenshot refuses the sub-measurement, the caller gets null rather than a
      // screenshot without its .1 entry.
      bool ok = screenshot.TryAddSubmeasurement(new SubMeasurementScreenshotTzm(new IndexInfoTzm(info.Index, 1), serial, type));
      if (ok == false)
      {
        return null;
      }
      return screenshot;
    }
  }
}
