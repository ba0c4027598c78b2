namespace Alrinor.Scanning.ScannerAPI.Data
{
  /// <summary>Additional configuration options for the data processing.</summary>
  public interface IAdvancedConfiguration
  {
    /// <summary>
    /// Only the first three members reach the filter configuration built by GetFilterConfiguration,
    /// together with a separate smoothing flag.
    /// </summary>
    bool RemoveIntensityOverloadedPixels { get; set; }

    bool RemoveMixedPixels { get; set; }

    MixedPixelFilter MixedPixelFilter { get; set; }

    bool ColorizePoints { get; set; }

    ColorQuality ColorQuality { get; set; }

    bool ApplyEnvironmentalCorrection { get; set; }

    bool AllowHardwareAcceleration { get; set; }

    bool SplitDoubleScan { get; set; }

    Face DoubleScanFace { get; set; }
  }
}
