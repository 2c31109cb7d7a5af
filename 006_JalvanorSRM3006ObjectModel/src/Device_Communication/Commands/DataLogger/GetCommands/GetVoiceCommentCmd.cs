/*
 * Builds a DL_VOICE? query for one measurement's index. When the device's answer validates, its
 * payload is decoded into a stream, and that stream is stored as the measurement's voice-comment
 * sound data.
 */
using System;
using System.IO;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Device_Communication.Helper;


namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.DataLogger.GetCommands
{
  internal class GetVoiceCommentCmd : Command
  {
    const int LengthOfResponse = 3;
    const int BlockSizeIndex = 0;
    const int ImageDataIndex = 1;
    int _index;
    IMeasurementNewTzm _measurement;

    internal GetVoiceCommentCmd(IMeasurementNewTzm measurement):
      base(measurement)
    {
      if (measurement == null)
      {
        throw new ArgumentException("No Measurement");
      }
      _index = measurement.Info.Index;
      _measurement = measurement;
      Tx = "DL_VOICE? " + _index + ",0" + EndOfCommand;
    }

    public override bool validate()
    {
      if (!base.validate())
      {
        return false;
      }

      // The reply must split into exactly three fields: a block size, the encoded content, and a
      // third field that this class does not read.
      if (Fields.Length != LengthOfResponse)
      {
        return false;
      }

      int blockSize;
      if (!int.TryParse(Fields[BlockSizeIndex], out blockSize))
      {
        return Failed(BlockSizeIndex);
      }

      string content = Fields[ImageDataIndex];
      // A null stream from VoiceCommentCreator rejects the reply and leaves the measurement's
      // sound data unchanged.
      Stream voiceStream = VoiceCommentCreator.GetVoiceCommentStream(blockSize, content);
      if (voiceStream == null)
      {
        return false;
      }

      _measurement.VoiceCommentSoundData = voiceStream;

      return true;
    }
  }
}
