/*
 * Adds a read-only HardwareDevice choice to the advanced configuration contract.
 */
namespace Alrinor.Scanning.ScannerAPI.Data
{
	public interface IAdvancedConfigurationCyclone : IAdvancedConfiguration
	{
		HardwareDevice HardwareDevice { get; }
	}
}
