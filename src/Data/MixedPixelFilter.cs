namespace Alrinor.Scanning.ScannerAPI.Data
{
  /// <summary>The criteria used to remove points that lie on the boundary between objects.</summary>
  public enum MixedPixelFilter
  {
    /// <summary>
    /// Cast by number to MixedPixelFilterSetting, so keep these values in step with it.
    /// </summary>
    Low = 0,
    Medium = 1,
    High = 2
  }
}
