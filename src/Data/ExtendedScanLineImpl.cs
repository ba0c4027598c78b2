/*
 * Builds a scan line from a decompressed line by copying its point count, index, angles, range and
 * intensity, then passes on any P20 data.
 */
namespace Alrinor.Scanning.ScannerAPI.Data
{
    using Alrinor.Scanning.Measurement;
    using System.Runtime.CompilerServices;

    public class ExtendedScanLineImpl : ScanLineBase
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ExtendedScanLineImpl(IDecompressedLine decompressedLine)
        {
            // The point count comes from the elevation count.
            NumPoints = decompressedLine.NumElevations;
            LineIndex = decompressedLine.LineIndex;
            Az = decompressedLine.Az;
            El = decompressedLine.El;
            Range = decompressedLine.Range;
            Intensity = decompressedLine.Intensity;

            // The as-cast yields null when the line is not an IP20DecompressedLine, and SetP20Data
            // receives that null.
            SetP20Data(decompressedLine as IP20DecompressedLine);
        }
    }
}
