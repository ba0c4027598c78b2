/*
 * Exposes a PixelMatrix through IPixelMatrix and derives sizes from its format: GetBitsPerPixel
 * maps each format to bits per pixel, and the two size properties and
 * CalculatePixelMatrixSizeInBytes build on that value.
 */
using Alrinor.Scanning;
using Alrinor.Scanning.ScannerAPI.Data;
using Alrinor.Scanning.Measurement.Data;
using PixelFormat = Alrinor.Scanning.ScannerAPI.Data.PixelFormat;

namespace PixelMatrices
{
    class PixelMatrixAdapter : IPixelMatrix
    {
        public PixelMatrixAdapter(PixelMatrix pixelMatrix)
        {
            Width = pixelMatrix.Width;
            Height = pixelMatrix.Height;
            Format = (PixelFormat)pixelMatrix.Format;
            Data = pixelMatrix.Data;
        }

        public uint Width { get; private set; }

        public uint Height { get; private set; }

        public PixelFormat Format { get; private set; }

        public byte[] Data { get; private set; }

        /// <summary>
        /// Integer division, so the 1-bit I_U1 format gives 0 bytes here.
        /// </summary>
        public uint PixelSizeInBytes => GetBitsPerPixel(Format) / 8;

        public uint PixelSizeInBits => GetBitsPerPixel(Format);

        public int CalculatePixelMatrixSizeInBytes()
        {
            // Total bits are rounded up to whole bytes; for example an I_U1 matrix of 10 by 3 has
            // 30 bits, 30 >> 3 is 3 with remainder 6, so the result is 4 bytes.
            return CalculateSizeInBytes((int)(Width * Height), (int)GetBitsPerPixel(Format));
        }

        int CalculateSizeInBytes(int pixelCount, int bitsPerPixel)
        {
            int totalBits = pixelCount * bitsPerPixel;
            bool hasRemainder = (totalBits & 7) != 0;
            return (totalBits >> 3) + (hasRemainder ? 1 : 0);
        }

        uint GetBitsPerPixel(PixelFormat format)
        {
            switch (format)
            {
                case PixelFormat.RGBA_U8:
                case PixelFormat.ARGB_U8:
                    return 32;
                case PixelFormat.RGB_U8:
                    return 24;
                case PixelFormat.RGB_U16:
                    return 48;
                case PixelFormat.RGB_F32:
                    return 96;
                case PixelFormat.I_U1:
                    return 1;
                case PixelFormat.I_U8:
                    return 8;
                case PixelFormat.I_U16:
                    return 16;
                case PixelFormat.I_F32:
                    return 32;
                case PixelFormat.I_F64:
                    return 64;
                // Formats not listed give 0 bits, so every size derived from them is 0.
                default:
                    return 0;
            }
        }
    }
}
