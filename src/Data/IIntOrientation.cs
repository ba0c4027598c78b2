namespace Alrinor.Scanning.ScannerAPI.Data
{
  /// <summary>The interior orientation of the camera that took an image.</summary>
  public interface IIntOrientation
  {
    /// <summary>
    /// Copied from the stored interior orientation as is, without any unit conversion.
    /// </summary>
    double PrincipalPointX { get; }

    double PrincipalPointY { get; }

    double FocalLength { get; }

    double PixelSize { get; }
  }
}
