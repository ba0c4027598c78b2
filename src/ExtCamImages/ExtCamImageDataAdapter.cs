/*
 * Exposes a fish-eye picture's camera model and JPEG bytes through IExtCamImageData, copying the
 * model values and buffering the JPEG into memory in the constructor.
 */
using Alrinor.Scanning;
using Alrinor.Scanning.ScannerAPI.Data;
using Alrinor.Scanning.Data;
using System;
using System.IO;

namespace ExtCamImages
{
    class ExtCamImageDataAdapter : IExtCamImageData
    {
        public ExtCamImageDataAdapter(ImageScanExtCamResult result, FishEyePicture picture, Stream jpegSource)
        {
            RKin = (double[,])picture.Model.RKin;
            // Converts each VCam parameter to double, giving a new array.
            VCam = Array.ConvertAll(picture.Model.VCam.Params, value => (double)value);
            IsCamOriCalib = picture.Model.IsCamOriCalib;
            CopyJpegStream(jpegSource);
            PictureIndex = picture.Index;
        }

        public double[,] RKin { get; private set; }

        public double[] VCam { get; private set; }

        public bool IsCamOriCalib { get; private set; }

        public Stream JpegStream { get; private set; }

        public int PictureIndex { get; private set; }

        void CopyJpegStream(Stream source)
        {
            // CopyTo reads from the source's current position to its end; rewinding afterwards
            // lets readers of JpegStream start at the first copied byte.
            JpegStream = new MemoryStream();
            source.CopyTo(JpegStream);
            JpegStream.Position = 0;
            JpegStream.Flush();
        }
    }
}
