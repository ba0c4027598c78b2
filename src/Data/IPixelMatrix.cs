/*
 * A raw image buffer with width, height, pixel format, per-pixel size in bytes and bits, and total
 * byte size.
 */
namespace Alrinor.Scanning.ScannerAPI.Data
{
	public interface IPixelMatrix
	{
		uint Width { get; }

		uint Height { get; }

		PixelFormat Format { get; }

		byte[] Data { get; }

		uint PixelSizeInBytes { get; }

		uint PixelSizeInBits { get; }

		int CalculatePixelMatrixSizeInBytes();
	}
}
