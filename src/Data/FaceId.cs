/*
 * Names the six cube faces by axis and sign, numbered 0 to 5.
 */
namespace Alrinor.Scanning.ScannerAPI.Data
{
	public enum FaceId
	{
		PosY = 0,
		NegY = 1,
		NegX = 2,
		PosX = 3,
		PosZ = 4,
		NegZ = 5
	}
}
