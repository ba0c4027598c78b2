/*
 * Copies a decompressed line's angles, ranges and intensities into a ScanLineBase, then overwrites
 * the intensity of flagged pixels with negative marker values.
 */
using Alrinor.Scanning.Measurement;

namespace Alrinor.Scanning.ScannerAPI.Data
{
	public class DecompressedScanLineImpl : ScanLineBase, IDecompressedScanLine
	{
		public int LineSpatialIndex { get; set; }

		public int NumElevations { get; set; }

		public bool IsFaceII { get; private set; }

		public DecompressedScanLineImpl(IDecompressedLine decompressedLine)
		{
			LineSpatialIndex = decompressedLine.LineSpatialIndex;
			NumElevations = decompressedLine.NumElevations;
			// One point per elevation sample.
			NumPoints = NumElevations;
			LineIndex = decompressedLine.LineIndex;
			Az = decompressedLine.Az;
			El = decompressedLine.El;
			Range = decompressedLine.Range;
			Intensity = decompressedLine.Intensity;
			IsFaceII = decompressedLine.LineFace == Face.FaceII;
			SetP20Data(decompressedLine as IP20DecompressedLine);
			// Without MixedPixel flags the intensities are left as read.
			if (MixedPixel == null)
			{
				return;
			}
			for (int i = 0; i < NumElevations; i++)
			{
				if (MixedPixel[i])
				{
					Intensity[i] = -2f;
				}
				// Saturation is checked second, so a pixel that is both mixed and saturated ends
				// at -3, not -2.
				if (SaturatedPixel[i])
				{
					Intensity[i] = -3f;
				}
			}
		}
	}
}
