/*
 * Extends AdvancedConfiguration with a HardwareDevice choice so it satisfies the Cyclone
 * configuration interface.
 */
namespace Alrinor.Scanning.ScannerAPI.Data
{
	public class AdvancedConfigurationCyclone : AdvancedConfiguration, IAdvancedConfigurationCyclone
	{
		public HardwareDevice HardwareDevice { get; set; }

		/// <summary>
		/// Short form: colorizing off, default ColorQuality, environmental correction and hardware
		/// acceleration on, device Default.
		/// </summary>
		public AdvancedConfigurationCyclone(bool removeIntensityOverloadedPixels, bool removeMixedPixels, MixedPixelFilter mixedPixelFilter)
			: this(removeIntensityOverloadedPixels, removeMixedPixels, mixedPixelFilter, false, default(ColorQuality), applyEnvironmentalCorrection: true, allowHardwareAcceleration: true, hardwareDevice: HardwareDevice.Default)
		{
		}

		public AdvancedConfigurationCyclone(bool removeIntensityOverloadedPixels, bool removeMixedPixels, MixedPixelFilter mixedPixelFilter, bool colorizePoints, ColorQuality colorQuality, bool applyEnvironmentalCorrection = true, bool allowHardwareAcceleration = true, HardwareDevice hardwareDevice = HardwareDevice.Default)
			: base(removeIntensityOverloadedPixels, removeMixedPixels, mixedPixelFilter, colorizePoints, colorQuality, applyEnvironmentalCorrection, allowHardwareAcceleration)
		{
			// HardwareDevice is the only value kept in this class; every other setting goes to the
			// base constructor. Its public setter lets it change after construction.
			HardwareDevice = hardwareDevice;
		}
	}
}
