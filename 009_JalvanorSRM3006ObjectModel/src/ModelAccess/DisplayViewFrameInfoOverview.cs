/*
 * Gives a read-only overview of one measurement frame: dataset index and sub-index, device name
 * and serial number, storing date and measurement type. Each getter reads through the frame's
 * MeasurementFrameInfo at call time and nothing is cached, so changes to that info show up on the
 * next read.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
using Jalvanor.SRM3006.ObjectModel.ModelAccess;
using Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAccess
{
    public class DisplayViewFrameInfoOverview : IDisplayViewFrameInfoOverview
    {
        private IMeasurementFrame _measurementFrame;

        public DisplayViewFrameInfoOverview(IMeasurementFrame aMeasurementFrame)
        {
            _measurementFrame = aMeasurementFrame;
        }

        public int Index
        {
            // Index and SubIndex together come from the frame's DatasetId.
            get { return _measurementFrame.MeasurementFrameInfo.DatasetId.Index; }
        }

        public string Model
        {
            // Model returns the device name, not a separate model field.
            get { return _measurementFrame.MeasurementFrameInfo.DeviceInfo.Name; }
        }

        public string SerialNr
        {
            get { return _measurementFrame.MeasurementFrameInfo.DeviceInfo.SerialNumber; }
        }

        public DateTime StoringDate
        {
            get { return _measurementFrame.MeasurementFrameInfo.StoringDate; }
        }

        public int SubIndex
        {
            get { return _measurementFrame.MeasurementFrameInfo.DatasetId.SubIndex; }
        }

        public MeasurementType Type
        {
            get { return _measurementFrame.MeasurementFrameInfo.MeasurementType; }
        }
    }
}
