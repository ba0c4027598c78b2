// Stand-in for ScanImageCtrl, the maker's native image renderer that colours scan points from a setup's images;
// it cannot be had here. It has no images, so it leaves every point uncoloured (0, 0, 0): the caller's
// intensity gray then applies.
namespace ScanImageCtrl
{
    public class Colorizer
    {
        public delegate void ProgressDelegate(double step);

        public event ProgressDelegate ProgressEvent;

        public string GetScanImageVersion(ref int major, ref int minor)
        {
            major = 0;
            minor = 1;
            return "stand-in 0.1";
        }

        public void Init(string basePath, string projectId, string scanWorldId, int imageDimension, bool allowHardwareAcceleration)
        {
            ProgressEvent?.Invoke(0.5);
            ProgressEvent?.Invoke(1.0);
        }

        public void ColorPoint(double x, double y, double z, ref byte red, ref byte green, ref byte blue)
        {
            red = 0;
            green = 0;
            blue = 0;
        }
    }
}
