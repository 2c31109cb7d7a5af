/*
 * A new measurement specialised for screenshots that fixes the subindex count at one and ignores
 * writes to the GPS and voice-comment availability flags.
 */
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Screenshots.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Screenshots
{
    public class MeasurementNewScreenshotTzm : MeasurementNewTzm, IMeasurementNewScreenshotInternal, IMeasurementNewScreenshotTzm
    {
        #region Constructors

        public MeasurementNewScreenshotTzm(IndexInfoTzm info, string deviceSerial, MeasurementTypeTzm type) : base(info, deviceSerial,
                                                                                                                                     type)
        {
            NumberSubindices = 1;
        }

        #endregion Constructors

        #region Properties

        public override bool GpsDataAvailable
        {
            get { return base.GpsDataAvailable; }
            // The empty setter discards the assigned value, so setting true leaves whatever the
            // base reports unchanged.
            set { }
        }

        public override bool VoiceCommentAvailable
        {
            get { return base.VoiceCommentAvailable; }
            set { }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Only forwards to the base class, so disposal is exactly as for any new measurement.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        #endregion Methods
    }
}
