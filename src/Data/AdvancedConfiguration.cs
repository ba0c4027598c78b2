using System.Runtime.CompilerServices;
using Alrinor.Scanning.Control;
using Alrinor.Scanning.Data;

namespace Alrinor.Scanning.ScannerAPI.Data
{
  /// <summary>Contains additional configuration options for the data processing of Cyclone.</summary>
  public class AdvancedConfiguration : IAdvancedConfiguration
  {
    /// <summary>
    /// Backing fields for the properties below. The setters do no validation, so any enum value,
    /// including one outside the defined members, is stored as given.
    /// </summary>
    private bool removeIntensityOverloadedPixels;
    private bool removeMixedPixels;
    /// <summary>
    /// MixedPixelFilter is stored on its own and kept even when RemoveMixedPixels is false; nothing
    /// here links the two.
    /// </summary>
    private MixedPixelFilter mixedPixelFilter;
    private bool colorizePoints;
    private ColorQuality colorQuality;
    private bool applyEnvironmentalCorrection;
    private bool allowHardwareAcceleration;
    private bool splitDoubleScan;
    /// <summary>
    /// DoubleScanFace is likewise stored independently of SplitDoubleScan; setting a face does not
    /// turn splitting on.
    /// </summary>
    private Face doubleScanFace;
    /// <summary>
    /// Gets or sets a value that indicates whether points with too high intensity are filtered out during the data processing.
    /// These points typically represent sun or light sources.
    /// </summary>
    /// <value><c>true</c> to remove points with too high intensity; otherwise, <c>false</c>.</value>
    public bool RemoveIntensityOverloadedPixels
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get { return removeIntensityOverloadedPixels; }
      [MethodImpl(MethodImplOptions.NoInlining)] set { removeIntensityOverloadedPixels = value; }
    }

    /// <summary>
    /// Gets or sets a value that indicates whether points that lie on the boundary between e.g. the object and the background
    /// are filtered out during the data processing.
    /// </summary>
    /// <value><c>true</c> to remove points that lie on the boundary between objects; otherwise, <c>false</c>.</value>
    public bool RemoveMixedPixels
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get { return removeMixedPixels; }
      [MethodImpl(MethodImplOptions.NoInlining)] set { removeMixedPixels = value; }
    }

    /// <summary>
    /// Gets or sets the criteria used to remove points that lie on the boundary.
    /// </summary>
    /// <value>The filter used to remove points that lie on the boundary.</value>
    public MixedPixelFilter MixedPixelFilter
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get { return mixedPixelFilter; }
      [MethodImpl(MethodImplOptions.NoInlining)] set { mixedPixelFilter = value; }
    }

    /// <summary>Gets or sets a value that indicates whether points should be colored.</summary>
    public bool ColorizePoints
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get { return colorizePoints; }
      [MethodImpl(MethodImplOptions.NoInlining)] set { colorizePoints = value; }
    }

    /// <summary>Gets or sets min quality of colors for scanned objects that are colored.</summary>
    public ColorQuality ColorQuality
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get { return colorQuality; }
      [MethodImpl(MethodImplOptions.NoInlining)] set { colorQuality = value; }
    }

    /// <summary>
    /// Gets or sets a value that indicates whether the data processing is done using current environmental conditions (temperature, pressure, humidity) in order to correct the raw distance measurements. If not the default environmental conditions are used which are relative humidity = 60%, pressure = 1013 hPa and temperature = 20 deg Celsius.
    /// </summary>
    /// <value><c>true</c> to correct the distance measurements using current environmental conditions ; <c>false</c> to correct the distance measurements using the default conditions.</value>
    public bool ApplyEnvironmentalCorrection
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get { return applyEnvironmentalCorrection; }
      [MethodImpl(MethodImplOptions.NoInlining)] set { applyEnvironmentalCorrection = value; }
    }

    /// <summary>
    /// Gets or sets a value that indicates whether the data processing may use an available hardware accelerated algorithm for preprocessing the raw scan data.
    /// </summary>
    /// <value><c>true</c> to use any available hardware accelerator; <c>false</c> not to use any available hardware accelerator.</value>
    public bool AllowHardwareAcceleration
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get { return allowHardwareAcceleration; }
      [MethodImpl(MethodImplOptions.NoInlining)] set { allowHardwareAcceleration = value; }
    }

    /// <summary>
    /// Gets or sets a value that indicates whether the data processing splits the scan into a front and a back face.
    /// </summary>
    public bool SplitDoubleScan
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get { return splitDoubleScan; }
      [MethodImpl(MethodImplOptions.NoInlining)] set { splitDoubleScan = value; }
    }

    /// <summary>
    /// Gets or sets the face that should be used (front or back face).
    /// </summary>
    public Face DoubleScanFace
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get { return doubleScanFace; }
      [MethodImpl(MethodImplOptions.NoInlining)] set { doubleScanFace = value; }
    }

    /// <summary>
    /// Shorthand for the full constructor with colorizing off, ColorQuality.Medium, and both
    /// environmental correction and hardware acceleration on. Changing these values here changes
    /// the result for every caller of this overload.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public AdvancedConfiguration(bool removeIntensityOverloadedPixels, bool removeMixedPixels,
      MixedPixelFilter mixedPixelFilter)
      : this(removeIntensityOverloadedPixels, removeMixedPixels, mixedPixelFilter, false, ColorQuality.Medium, true, true)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="AdvancedConfiguration"/> class.
    /// </summary>
    /// <param name="removeIntensityOverloadedPixels">Determines whether points with too high intensities are removed or not.</param>
    /// <param name="removeMixedPixels">Determines whether points between two object planes are removed or not.</param>
    /// <param name="mixedPixelFilter">The filter determining how the points between two object planes are removed.</param>
    /// <param name="colorizePoints">Determines whether the processed points are colored by Cyclone or not.</param>
    /// <param name="colorQuality">Determines the quality of setting point colors during processing.</param>
    /// <param name="applyEnvironmentalCorrection">Determines whether the distance measurements are corrected using current environmental conditions or with the default conditions.</param>
    /// <param name="allowHardwareAcceleration">
    /// Determines whether an available hardware accelerated algorithm is used for preprocessing the raw scan data
    /// or not. It speeds up the data processing, but may be less accurate.
    /// </param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public AdvancedConfiguration(bool removeIntensityOverloadedPixels, bool removeMixedPixels,
      MixedPixelFilter mixedPixelFilter, bool colorizePoints, ColorQuality colorQuality,
      bool applyEnvironmentalCorrection = true, bool allowHardwareAcceleration = true)
    {
      // Assignments go through the properties because the parameter names hide the fields; writing
      // to the bare names here would only assign each parameter to itself and leave the fields
      // untouched.
      RemoveIntensityOverloadedPixels = removeIntensityOverloadedPixels;
      RemoveMixedPixels = removeMixedPixels;
      MixedPixelFilter = mixedPixelFilter;
      ColorizePoints = colorizePoints;
      ColorQuality = colorQuality;
      ApplyEnvironmentalCorrection = applyEnvironmentalCorrection;
      // No constructor sets SplitDoubleScan or DoubleScanFace, so a new instance starts with false
      // and the zero value of Face. Callers who need double scan splitting must set both through
      // the properties after construction.
      AllowHardwareAcceleration = allowHardwareAcceleration;
    }
  }
}
