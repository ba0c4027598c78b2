using System.Runtime.CompilerServices;
using Alrinor.Scanning.Data;

namespace Alrinor.Scanning.ScannerAPI.Data
{
  /// <summary>The result of an image scan.</summary>
  internal class ImageResultImpl : ResultInfoImpl, IImageResult
  {
    private int numImages;
    public int NumImages
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get { return numImages; }
      [MethodImpl(MethodImplOptions.NoInlining)] private set { numImages = value; }
    }

    /// <summary>
    /// NumImages is counted once here, so images added to the result afterwards are not reflected.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ImageResultImpl(ImageScanResult imageResult)
      : base(imageResult)
    {
      NumImages = imageResult.Images.Count;
    }
  }
}
