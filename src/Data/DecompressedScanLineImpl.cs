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
			base.NumPoints = NumElevations;
			base.LineIndex = decompressedLine.LineIndex;
			base.Az = decompressedLine.Az;
			base.El = decompressedLine.El;
			base.Range = decompressedLine.Range;
			base.Intensity = decompressedLine.Intensity;
			IsFaceII = decompressedLine.LineFace == Face.FaceII;
			SetP20Data(decompressedLine as IP20DecompressedLine);
			if (base.MixedPixel == null)
			{
				return;
			}
			for (int i = 0; i < NumElevations; i++)
			{
				if (base.MixedPixel[i])
				{
					base.Intensity[i] = -2f;
				}
				if (base.SaturatedPixel[i])
				{
					base.Intensity[i] = -3f;
				}
			}
		}
	}
}
