/*
 * Sub-measurement that carries one screenshot image alongside the inherited index info and device
 * serial. Its measurement type is given at construction and returned by OwnMeasurementType, which
 * CreateNew uses to build an empty copy of the same type. Clone adds a copy of the image. Clearing
 * traces or disposing releases the image before the base clean-up runs.
 */
using System.Drawing;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Screenshots.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Screenshots
{
    public class SubMeasurementScreenshotTzm : SubMeasurementTzm, ISubMeasurementScreenshotTzm
    {
        private MeasurementTypeTzm _ownType;
        private Image _screenshot;

        public SubMeasurementScreenshotTzm(IndexInfoTzm info,string deviceSerial, MeasurementTypeTzm type)
            : base(info, deviceSerial)
        {
            // The type is written both to the inherited Type and to _ownType, so both hold the
            // constructor argument.
            Type = type; 
            _ownType = type;
            _screenshot = null;
        }

        public override MeasurementTypeTzm OwnMeasurementType
        {
            get { return _ownType; }
        }

        protected override ISubMeasurementTzm CreateNew()
        {
            return new SubMeasurementScreenshotTzm(Info, DeviceSerialNumber, OwnMeasurementType);
        }

        public bool AddImage(Image img)
        {
            _screenshot = img;
            return true;
        }

        public Image Screenshot
        {
            get { return _screenshot; }
        }

      
        public new System.DateTime StoringDate
        {
            get { return base.StoringDate; }
            // The setter writes through _general, which must be a MeasurementGeneral; any other
            // runtime type makes the cast throw InvalidCastException.
            set { ((MeasurementGeneral)this._general).StoringDate = value; }
        }

        public override object Clone()
        {
            ISubMeasurementScreenshotTzm result = base.Clone() as ISubMeasurementScreenshotTzm;
            if (result == null)
                return null;

            // The image is cloned, so the copy and the original can each be disposed without
            // affecting the other.
            result.AddImage(this.Screenshot != null ? this.Screenshot.Clone() as Image : null);
            return result;

        }

        public override void ClearTraces()
        {
            this.Dispose(true);
        }


        protected override void Dispose(bool disposing)
        {
            // The _disposed guard keeps a second call from disposing the image again, while the
            // base call still runs every time.
            if (!this._disposed)
            {
                if (disposing)
                {
                    if (_screenshot != null)
                        _screenshot.Dispose();
                }
            }
            base.Dispose(disposing);
        }
  }   
}
