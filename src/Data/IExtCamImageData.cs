/*
 * One external camera picture: its JPEG stream, index, orientation-calibration flag, and RKin and
 * VCam values.
 */
using System.IO;

namespace Alrinor.Scanning.ScannerAPI.Data
{
	public interface IExtCamImageData
	{
		double[,] RKin { get; }

		double[] VCam { get; }

		bool IsCamOriCalib { get; }

		Stream JpegStream { get; }

		int PictureIndex { get; }
	}
}
