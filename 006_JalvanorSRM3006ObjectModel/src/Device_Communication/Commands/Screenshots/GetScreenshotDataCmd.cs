/*
 * Requests one stored screenshot by its index and turns the instrument's reply into an image
 * attached to the given sub-measurement. The constructor builds the request and marks the
 * sub-measurement's data invalid. validate then checks for three reply fields, reads the block
 * size and copies type and storing data from the parent measurement. It decodes the image through
 * ImageCreator and sets the data valid only at the very end.
 */
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Screenshots.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.Common;
using Jalvanor.SRM3006.ObjectModel.Device_Communication.Helper;
using System;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.Screenshots
{
    internal class GetScreenshotDataCmd : Command
    {
        private const int LengthOfResponse = 3;

        // first field
        private const int BlockSizeIndex = 0;

        // second field
        private const int ImageDataIndex = 1;

        private int _index;
        private IMeasurementNewScreenshotTzm _measNew;
        private ISubMeasurementScreenshotTzm _screenshot;


        internal GetScreenshotDataCmd(ISubMeasurementScreenshotTzm aSub)
            : base(aSub)
        {
            _measNew = (IMeasurementNewScreenshotTzm)aSub.GetParentMeasurement();
            if (aSub == null)
            {
                throw new ArgumentException("No SubMeasurement");
            }
            _index = aSub.Info.Index;
            _screenshot = aSub;
            // Cleared here so the sub-measurement stays invalid unless validate reaches its final
            // success step.
            _screenshot.IsSubDataValid = false;
            // The screenshot index is followed by ",0", so index 5 sends the command string, then
            // " 5,0", then the terminator.
            Tx = CommandStrings.GetScreenshotCmd + " " + _index + ",0" + EndOfCommand;
        }

        /// <summary>
        /// FMS_BLOCK,#bytes&lt;CR&gt;&lt;LF&gt;
        /// FMS_COMMAND,"Success"&lt;CR&gt;&lt;LF&gt;
        /// FMS_BLOCKData&lt;CR&gt;&lt;LF&gt;
        /// </summary>
        /// <returns></returns>
        public override bool validate()
        {
            try
            {
                if (!base.validate())
                {
                    return false;
                }
                // received data field is required
                if (Fields.Length != LengthOfResponse)
                {
                    return false;
                }

                int imageSize;
                // Field 0 carries the byte count; a non-numeric value reports parameter error 1
                // through Failed.
                if (!Int32.TryParse(Fields[BlockSizeIndex], out imageSize))
                {
                    return Failed(BlockSizeIndex);
                }

                _screenshot.Type = _screenshot.GetParentMeasurement().Type;

                // Verify and parse the rest of the Sub Meas data
                bool success = _screenshot.TrySetStoringData(_measNew.StoringMode, _measNew.StoringDate);
                // A rejected storing mode or date also marks the measurement frame as bad.
                if (!success)
                {
                    _screenshot.IsMeasurementFrameOk = false;
                    return false;
                }

                string imageDataString = Fields[ImageDataIndex];

                // A null image means the data could not be decoded, which reports parameter error
                // 2.
                System.Drawing.Image image = ImageCreator.GetImage(imageSize, imageDataString);
                if (image != null)
                {
                    _screenshot.AddImage(image);
                }
                else
                {
                    return Failed(ImageDataIndex);
                }

                _screenshot.IsSubDataValid = true;

                return true;
            }
            catch
            {
                // Any exception yields false, and IsSubDataValid keeps the false set in the
                // constructor.
                return false;
            }
            finally
            {
                // this field is not needed anymore, could be big on memory card readout
                if (Rx != null && Rx.Length > 100)
                {
                    // The finally block runs on every return path, so Rx is cut to its first 100
                    // characters whether parsing succeeded or not.
                    Rx = Rx.Substring(0, 100);
                }
            }
        }

        bool Failed(int aIndex)
        {
            // Turns the zero-based field index into a one-based error position, so field 1 is
            // reported as 2.
            ParameterErrorIndex = aIndex + 1;
            return false;
        }
    }
}
