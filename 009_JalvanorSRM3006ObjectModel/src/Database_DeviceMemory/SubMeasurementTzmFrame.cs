using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using System;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory
{
    /// <summary>
    /// This class represents a measurement that is stored as attatchment of another primary measurement.
    /// </summary>
    public class SubMeasurementTzmFrame : SubMeasurementTzm, ISubMeasurementTzmFrame
    {
        /// <summary>
        /// This records the type given at construction, because Type can later change when data
        /// blocks are merged.
        /// </summary>
        private MeasurementTypeTzm _ownType = MeasurementTypeTzm.None;
        private IMeasurementFrame _measurementFrame = null;
 
        public SubMeasurementTzmFrame(IndexInfoTzm aInfo, string aDeviceSerial, MeasurementTypeTzm aType, IMeasurementFrame aMeasurementFrame)
            : base(aInfo, aDeviceSerial)
        {
            Type = aType;
            _ownType = aType;
            _measurementFrame = aMeasurementFrame;
        }


        /// <summary>
        /// Return the corresponding MeasurementFrame.
        /// </summary>
        public IMeasurementFrame MeasurementFrame 
        { 
            get { return _measurementFrame; }
        }

        /// <summary>
        /// Gets the original measurement type of the measurement. Type may change when
        /// two data blocks are merged.
        /// </summary>
        public override MeasurementTypeTzm OwnMeasurementType
        {
            get
            {
                return _ownType;
            }
        }

        /// <summary>
        /// This frame type produces no copies; CreateNew and Clone both return null.
        /// </summary>
        protected override ISubMeasurementTzm CreateNew()
        {
            return null;
        }

        /// <summary>
        /// This hides the base property instead of overriding it, so the setter is used only
        /// through a reference of this class.
        /// </summary>
        public new DateTime StoringDate
        {
            get
            {
                return base.StoringDate;
            }

            set
            {
                ((MeasurementGeneral)_general).StoringDate = value;
            }
        }

        public override object Clone()
        {
            return null;
        }

        /// <summary>
        /// Clearing traces and disposing do nothing here; this object does not own the frame passed
        /// in.
        /// </summary>
        public override void ClearTraces()
        {
        }
        protected override void Dispose(bool disposing)
        {
        }
    }
}
