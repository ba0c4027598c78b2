using System.Runtime.CompilerServices;

namespace Alrinor.Scanning.ScannerAPI.Data
{
  /// <summary>Extension methods for <see cref="IAdvancedConfiguration"/>.</summary>
  public static class AdvancedConfigurationExtensions
  {
    /// <summary>
    /// Converts the <see cref="IAdvancedConfiguration"/> to a <see cref="Alrinor.Scanning.Data.IFilterConfiguration"/>.
    /// </summary>
    /// <param name="advancedConfiguration">The configuration to be converted.</param>
    /// <param name="smoothingFilter">Denotes whether a smoothing filter should be used.</param>
    /// <returns>The converted configuration.</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static Alrinor.Scanning.Data.IFilterConfiguration GetFilterConfiguration(this IAdvancedConfiguration advancedConfiguration, bool smoothingFilter)
    {
      // The mixed pixel filter is cast by number, so MixedPixelFilter values must match
      // MixedPixelFilterSetting. Colors, environmental correction and hardware acceleration are
      // not carried over.
      return new Alrinor.Scanning.Data.FilterConfiguration(advancedConfiguration.RemoveIntensityOverloadedPixels, advancedConfiguration.RemoveMixedPixels,
        smoothingFilter, (Alrinor.Scanning.Data.MixedPixelFilterSetting)advancedConfiguration.MixedPixelFilter);
    }
  }
}
