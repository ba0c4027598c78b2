/*
 * Wraps a measurement CubeMap as the API's ICubemap by adapting each of its six faces into a
 * PixelMatrixAdapter once, at construction.
 */
using Alrinor.Scanning.Measurement;
using Alrinor.Scanning.Measurement.Data;
using Alrinor.Scanning.ScannerAPI.Data;
using PixelMatrices;

namespace CubemapWrappers
{
	internal class CubemapAdapter : ICubemap
	{
		private readonly Alrinor.Scanning.ScannerAPI.Data.IPixelMatrix[] faces;

		public CubemapAdapter(CubeMap cubeMap, bool convertRangeToDepth = false)
		{
			faces = new Alrinor.Scanning.ScannerAPI.Data.IPixelMatrix[6];
			for (int i = 0; i < 6; i++)
			{
				PixelMatrix pixelMatrix = cubeMap.Face(i);
				// Only I_F32 faces are converted from range to depth; faces in other formats pass
				// through unchanged even when conversion is requested.
				if (convertRangeToDepth && pixelMatrix.Format == Alrinor.Scanning.Measurement.Data.PixelFormat.I_F32)
				{
					faces[i] = new PixelMatrixAdapter(pixelMatrix.ConvertFromRangeToDepth());
				}
				else
				{
					faces[i] = new PixelMatrixAdapter(pixelMatrix);
				}
			}
		}

		public Alrinor.Scanning.ScannerAPI.Data.IPixelMatrix Face(int faceIdx)
		{
			// An index outside 0 to 5 throws IndexOutOfRangeException.
			return faces[faceIdx];
		}

		public int RawDataSizeInBytes()
		{
			// Uses face 0's size for all six faces, e.g. a 1,048,576-byte face gives 6,291,456.
			return 6 * faces[0].CalculatePixelMatrixSizeInBytes();
		}
	}
}
