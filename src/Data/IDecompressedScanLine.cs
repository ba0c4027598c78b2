/*
 * One decompressed scan line as parallel per-point arrays of azimuth, elevation, range and
 * intensity, with mixed and saturated pixel flags.
 */
namespace Alrinor.Scanning.ScannerAPI.Data
{
	public interface IDecompressedScanLine
	{
		int LineSpatialIndex { get; set; }

		int NumElevations { get; set; }

		int LineIndex { get; }

		bool IsFaceII { get; }

		float[] Az { get; }

		float[] El { get; }

		float[] Range { get; }

		float[] Intensity { get; }

		bool[] MixedPixel { get; }

		bool[] SaturatedPixel { get; }
	}
}
