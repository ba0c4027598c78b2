// Stand-in for the maker's pixel data and decoders (Alrinor.Scanning.Measurement.Data and .Decoders), which cannot
// be had here. The codec reads and writes a small binary format of this stand-in's own: per matrix its width,
// height, format, data length and data; a cube map is its six faces in a row.
using System;
using System.IO;
using System.Text;
using Alrinor.Scanning.Measurement.Data;

namespace Alrinor.Scanning.Measurement.Data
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

    public class PixelMatrix
    {
        public uint Width { get; set; }
        public uint Height { get; set; }
        public PixelFormat Format { get; set; }
        public byte[] Data { get; set; }

        /// <summary>Turns a cube face of float ranges into depths along the face's axis.</summary>
        public PixelMatrix ConvertFromRangeToDepth()
        {
            var depths = new byte[Data.Length];
            for (int row = 0; row < Height; row++)
            {
                for (int column = 0; column < Width; column++)
                {
                    int offset = 4 * (int)(row * Width + column);
                    double u = (2.0 * column + 1) / Width - 1;
                    double v = (2.0 * row + 1) / Height - 1;
                    float depth = (float)(BitConverter.ToSingle(Data, offset) / Math.Sqrt(1 + u * u + v * v));
                    BitConverter.GetBytes(depth).CopyTo(depths, offset);
                }
            }
            return new PixelMatrix { Width = Width, Height = Height, Format = Format, Data = depths };
        }
    }

    public class CubeMap
    {
        public PixelMatrix[] Faces { get; } = new PixelMatrix[6];

        public PixelMatrix Face(int faceIdx)
        {
            return Faces[faceIdx];
        }
    }
}

namespace Alrinor.Scanning.Measurement.Decoders
{
    public class PixelMatrixCodec
    {
        private readonly Stream stream;

        public PixelMatrixCodec(Stream stream)
        {
            this.stream = stream;
        }

        public void Decode(PixelMatrix pixelMatrix)
        {
            using (var reader = new BinaryReader(stream, Encoding.UTF8, true))
            {
                pixelMatrix.Width = reader.ReadUInt32();
                pixelMatrix.Height = reader.ReadUInt32();
                pixelMatrix.Format = (PixelFormat)reader.ReadInt32();
                pixelMatrix.Data = reader.ReadBytes(reader.ReadInt32());
            }
        }

        public void Encode(PixelMatrix pixelMatrix)
        {
            using (var writer = new BinaryWriter(stream, Encoding.UTF8, true))
            {
                writer.Write(pixelMatrix.Width);
                writer.Write(pixelMatrix.Height);
                writer.Write((int)pixelMatrix.Format);
                writer.Write(pixelMatrix.Data.Length);
                writer.Write(pixelMatrix.Data);
            }
        }
    }

    public static class CubeMapArchiver
    {
        public static CubeMap Decode(Stream stream)
        {
            var cubeMap = new CubeMap();
            for (int i = 0; i < 6; i++)
            {
                cubeMap.Faces[i] = new PixelMatrix();
                new PixelMatrixCodec(stream).Decode(cubeMap.Faces[i]);
            }
            return cubeMap;
        }

        public static void Encode(CubeMap cubeMap, Stream stream)
        {
            foreach (PixelMatrix face in cubeMap.Faces)
            {
                new PixelMatrixCodec(stream).Encode(face);
            }
        }
    }
}
