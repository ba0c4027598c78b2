/*
 * Pixel layouts by channels and sample type, with Undefined as zero.
 */
namespace Alrinor.Scanning.ScannerAPI.Data
{
	public enum PixelFormat
	{
		Undefined = 0,
		RGBA_U8 = 1,
		RGB_U8 = 2,
		RGB_U16 = 3,
		RGB_F32 = 4,
		I_U1 = 5,
		I_U8 = 6,
		I_U16 = 7,
		I_F32 = 8,
		I_F64 = 9,
		ARGB_U8 = 10
	}
}
