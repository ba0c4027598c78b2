/*
 * Access to a cube map's faces by index and its total raw size in bytes.
 */
namespace Alrinor.Scanning.ScannerAPI.Data
{
	public interface ICubemap
	{
		IPixelMatrix Face(int faceIdx);

		int RawDataSizeInBytes();
	}
}
