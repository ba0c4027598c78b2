namespace Alrinor.Scanning.ScannerAPI.Data
{
  /// <summary>An image of an image scan.</summary>
  public interface IImageData
  {
    /// <summary>
    /// The image's own index. GetPreview takes a list position instead.
    /// </summary>
    int Index { get; }

    IIntOrientation IntOrientation { get; }
  }
}
