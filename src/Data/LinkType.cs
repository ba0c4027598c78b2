/*
 * Kinds of setup link, Icp and Manual, numbered 0 and 1.
 */
namespace Alrinor.Scanning.ScannerAPI.Data
{
	public enum LinkType
	{
		Icp = 0,
		Manual = 1
	}
}
