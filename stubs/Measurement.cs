// Stand-in for the maker's measurement decoding (Alrinor.Scanning.Measurement), which cannot be had here:
// decompressed scan lines, and the OpenCL device selectors (plain markers: there is no OpenCL here).
namespace Alrinor.Scanning.Measurement
{
    public interface IDecompressedLine
    {
        int LineSpatialIndex { get; }
        int NumElevations { get; }
        int LineIndex { get; }
        float[] Az { get; }
        float[] El { get; }
        float[] Range { get; }
        float[] Intensity { get; }
        Face LineFace { get; }
    }

    public interface IP20DecompressedLine : IDecompressedLine
    {
        bool[] MixedPixel { get; }
        bool[] SaturatedPixel { get; }
    }

    public class DecompressedLine : IP20DecompressedLine
    {
        public int LineSpatialIndex { get; set; }
        public int NumElevations { get; set; }
        public int LineIndex { get; set; }
        public float[] Az { get; set; }
        public float[] El { get; set; }
        public float[] Range { get; set; }
        public float[] Intensity { get; set; }
        public Face LineFace { get; set; }
        public bool[] MixedPixel { get; set; }
        public bool[] SaturatedPixel { get; set; }
    }

    public interface ISelectOpenClDevice
    {
    }

    public class SelectOpenClDeviceDefault : ISelectOpenClDevice
    {
    }

    public class SelectOpenClDeviceIntelCpu : ISelectOpenClDevice
    {
    }

    public class SelectOpenClDeviceIntelGpu : ISelectOpenClDevice
    {
    }

    public class SelectOpenClDeviceNvidiaOrAmdGpu : ISelectOpenClDevice
    {
    }
}
