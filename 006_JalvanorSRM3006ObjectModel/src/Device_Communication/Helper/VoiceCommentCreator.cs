/*
 * Turns a hex string, converted in blocks of blockSize, into bytes and wraps them in a
 * MemoryStream. Returns null when the conversion fails or throws.
 */
using System.IO;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Helper
{
	class VoiceCommentCreator
	{
		internal static Stream GetVoiceCommentStream(int blockSize, string hexString)
		{
			try
			{
				byte[] byteBuffer;
				bool success = ClassHexStringConverter.GetByteBufferOutOfHexStream(blockSize, hexString, out byteBuffer);
				if (!success)
				{
					return null;
				}
				Stream stream = new MemoryStream(byteBuffer);
				return stream;
			}
			catch
			{
				return null;
			}
		}
	}
}
