using System.Runtime.CompilerServices;

namespace Alrinor.Scanning.ScannerAPI.Data
{
  /// <summary>
  /// Four values copied from a stored interior orientation. The setters are public, so callers can
  /// change them without touching the stored orientation, and each image data gets its own
  /// instance.
  /// </summary>
  internal class IntOrientationImpl : IIntOrientation
  {
    private double principalPointX;
    private double principalPointY;
    private double focalLength;
    private double pixelSize;
    public double PrincipalPointX
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get { return principalPointX; }
      [MethodImpl(MethodImplOptions.NoInlining)] set { principalPointX = value; }
    }

    public double PrincipalPointY
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get { return principalPointY; }
      [MethodImpl(MethodImplOptions.NoInlining)] set { principalPointY = value; }
    }

    public double FocalLength
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get { return focalLength; }
      [MethodImpl(MethodImplOptions.NoInlining)] set { focalLength = value; }
    }

    public double PixelSize
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get { return pixelSize; }
      [MethodImpl(MethodImplOptions.NoInlining)] set { pixelSize = value; }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public IntOrientationImpl(Alrinor.Scanning.Data.InteriorOrientation interiorOrientation)
    {
      PrincipalPointX = interiorOrientation.PrincipalPointX;
      PrincipalPointY = interiorOrientation.PrincipalPointY;
      FocalLength = interiorOrientation.FocalLength;
      PixelSize = interiorOrientation.PixelSize;
    }
  }
}
