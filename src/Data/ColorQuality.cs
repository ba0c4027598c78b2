namespace Alrinor.Scanning.ScannerAPI.Data
{
  /// <summary>The quality of the colors given to scanned points.</summary>
  public enum ColorQuality
  {
    /// <summary>
    /// First member, so default(ColorQuality) is Medium, which the short Cyclone constructor relies
    /// on.
    /// </summary>
    Medium,
    Best
  }
}
