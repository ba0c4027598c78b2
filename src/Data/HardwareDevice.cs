namespace Alrinor.Scanning.ScannerAPI.Data
{
	/// <summary>
	/// Devices a configuration can select, with Default as zero.
	/// </summary>
	public enum HardwareDevice
	{
		Default = 0,
		IntelCpu = 1,
		IntelGpu = 2,
		NvidiaOrAmdGpu = 3
	}
}
