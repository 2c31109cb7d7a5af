// Stand-in for the meter: images and voice comments the stand-in makes up itself.

using System;
using System.Text;

namespace MeterStandIn
{
    /// <summary>
    /// Makes the screenshots (24-bit BMP of a drawn spectrum trace) and voice comments (IMA ADPCM,
    /// 4 bit, 8 kHz, of a short tone) of the stand-in, and writes bytes as hex text.
    /// </summary>
    internal static class GeneratedData
    {
        private const int ScreenWidth = 160;
        private const int ScreenHeight = 120;

        /// <summary>
        /// A screenshot: grey frame, grid and a spectrum-like trace whose peak moves with the
        /// index and the time.
        /// </summary>
        public static byte[] Screen(int index, DateTime time)
        {
            int rowSize = (ScreenWidth * 3 + 3) / 4 * 4;
            int imageSize = rowSize * ScreenHeight;
            byte[] bmp = new byte[54 + imageSize];

            // BITMAPFILEHEADER
            bmp[0] = (byte)'B';
            bmp[1] = (byte)'M';
            WriteInt(bmp, 2, bmp.Length);
            WriteInt(bmp, 10, 54);
            // BITMAPINFOHEADER
            WriteInt(bmp, 14, 40);
            WriteInt(bmp, 18, ScreenWidth);
            WriteInt(bmp, 22, ScreenHeight);
            bmp[26] = 1;
            bmp[28] = 24;
            WriteInt(bmp, 34, imageSize);

            double peak = 20 + ((index * 37 + time.Second * 3) % (ScreenWidth - 40));
            int[] trace = new int[ScreenWidth];
            for (int x = 0; x < ScreenWidth; x++)
            {
                double level = 10 + 80 * Math.Exp(-Math.Pow((x - peak) / 6.0, 2)) + 6 * Math.Abs(Math.Sin(x * 0.7 + index));
                trace[x] = (int)level;
            }

            for (int y = 0; y < ScreenHeight; y++)
            {
                for (int x = 0; x < ScreenWidth; x++)
                {
                    byte r = 16, g = 24, b = 40;
                    if (x == 0 || y == 0 || x == ScreenWidth - 1 || y == ScreenHeight - 1)
                    {
                        r = g = b = 180;
                    }
                    else if (x % 20 == 0 || y % 20 == 0)
                    {
                        r = g = b = 60;
                    }
                    if (Math.Abs(y - trace[x]) <= 1)
                    {
                        r = 255;
                        g = 220;
                        b = 0;
                    }
                    int offset = 54 + y * rowSize + x * 3;
                    bmp[offset] = b;
                    bmp[offset + 1] = g;
                    bmp[offset + 2] = r;
                }
            }
            return bmp;
        }

        /// <summary>
        /// A voice comment: one second of a falling tone, IMA ADPCM coded, two samples per byte
        /// (low nibble first).
        /// </summary>
        public static byte[] VoiceComment(int index)
        {
            const int sampleRate = 8000;
            int samples = sampleRate;
            byte[] data = new byte[samples / 2];
            int predictor = 0;
            int stepIndex = 0;
            for (int i = 0; i < samples; i++)
            {
                double t = (double)i / sampleRate;
                double frequency = 440 + 40 * index - 120 * t;
                double envelope = Math.Min(1.0, Math.Min(t * 20, (1 - t) * 20));
                int sample = (int)(12000 * envelope * Math.Sin(2 * Math.PI * frequency * t));
                int code = EncodeSample(sample, ref predictor, ref stepIndex);
                if ((i & 1) == 0)
                {
                    data[i / 2] = (byte)code;
                }
                else
                {
                    data[i / 2] |= (byte)(code << 4);
                }
            }
            return data;
        }

        /// <summary>
        /// Bytes as upper-case hex text, two characters per byte.
        /// </summary>
        public static string Hex(byte[] data)
        {
            StringBuilder sb = new StringBuilder(data.Length * 2);
            foreach (byte b in data)
            {
                sb.Append(b.ToString("X2"));
            }
            return sb.ToString();
        }

        private static void WriteInt(byte[] buffer, int offset, int value)
        {
            buffer[offset] = (byte)value;
            buffer[offset + 1] = (byte)(value >> 8);
            buffer[offset + 2] = (byte)(value >> 16);
            buffer[offset + 3] = (byte)(value >> 24);
        }

        private static readonly int[] IndexTable = { -1, -1, -1, -1, 2, 4, 6, 8, -1, -1, -1, -1, 2, 4, 6, 8 };

        private static readonly int[] StepTable =
        {
            7, 8, 9, 10, 11, 12, 13, 14, 16, 17, 19, 21, 23, 25, 28, 31, 34, 37, 41, 45, 50, 55, 60, 66, 73, 80, 88, 97,
            107, 118, 130, 143, 157, 173, 190, 209, 230, 253, 279, 307, 337, 371, 408, 449, 494, 544, 598, 658, 724,
            796, 876, 963, 1060, 1166, 1282, 1411, 1552, 1707, 1878, 2066, 2272, 2499, 2749, 3024, 3327, 3660, 4026,
            4428, 4871, 5358, 5894, 6484, 7132, 7845, 8630, 9493, 10442, 11487, 12635, 13899, 15289, 16818, 18500,
            20350, 22385, 24623, 27086, 29794, 32767
        };

        private static int EncodeSample(int sample, ref int predictor, ref int stepIndex)
        {
            int step = StepTable[stepIndex];
            int diff = sample - predictor;
            int code = 0;
            if (diff < 0)
            {
                code = 8;
                diff = -diff;
            }
            int delta = step >> 3;
            if (diff >= step)
            {
                code |= 4;
                diff -= step;
                delta += step;
            }
            if (diff >= step >> 1)
            {
                code |= 2;
                diff -= step >> 1;
                delta += step >> 1;
            }
            if (diff >= step >> 2)
            {
                code |= 1;
                delta += step >> 2;
            }
            predictor += (code & 8) != 0 ? -delta : delta;
            predictor = Math.Max(-32768, Math.Min(32767, predictor));
            stepIndex = Math.Max(0, Math.Min(88, stepIndex + IndexTable[code]));
            return code;
        }
    }
}
