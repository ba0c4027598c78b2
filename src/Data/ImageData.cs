using System.Runtime.CompilerServices;
using Alrinor.Scanning.Data;

namespace Alrinor.Scanning.ScannerAPI.Data
{
  /// <summary>An image of an image scan.</summary>
  internal class ImageDataImpl : IImageData
  {
    private int index;
    private IIntOrientation intOrientation;
    public int Index
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get { return index; }
      [MethodImpl(MethodImplOptions.NoInlining)] private set { index = value; }
    }

    public IIntOrientation IntOrientation
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get { return intOrientation; }
      [MethodImpl(MethodImplOptions.NoInlining)] private set { intOrientation = value; }
    }

    /// <summary>
    /// Reads the image's index and wraps its interior orientation in a new IntOrientationImpl, so
    /// each image data has its own copy of the four values.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ImageDataImpl(ScanImage image)
    {
      Index = image.Index;
      IntOrientation = new IntOrientationImpl(image.InteriorOrientation);
    }
  }
}
