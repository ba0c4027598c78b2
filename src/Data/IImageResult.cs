namespace Alrinor.Scanning.ScannerAPI.Data
{
  /// <summary>The result of an image scan.</summary>
  public interface IImageResult : IResultInfo
  {
    /// <summary>
    /// Valid image positions for GetPreview run from 0 to NumImages minus one.
    /// </summary>
    int NumImages { get; }
  }
}
