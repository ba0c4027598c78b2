// Stand-in for the maker's scan data model (Alrinor.Scanning.Data), which cannot be had here:
// what a scanner records, as plain settable classes that a test or an example fills in.
using System;
using System.Collections.Generic;
using Alrinor.Scanning.Measurement;

namespace Alrinor.Scanning.Data
{
    public class Project
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Creator { get; set; }
        public DateTime Date { get; set; }
        public Guid ThumbnailId { get; set; }
        public List<Station> Stations { get; } = new List<Station>();
        public Dictionary<Guid, byte[]> Blobs { get; } = new Dictionary<Guid, byte[]>();
        public List<Tag> Tags { get; } = new List<Tag>();
        public List<Bundle> Bundles { get; } = new List<Bundle>();
        public List<Link> Links { get; } = new List<Link>();
        public List<Thumbnail> Thumbnails { get; } = new List<Thumbnail>();
        public List<LwpoSlice> LwpoSlices { get; } = new List<LwpoSlice>();
    }

    public class ProjectInfo
    {
        public Guid Id { get; set; }
        public long Size { get; set; }
    }

    public class Station
    {
        public StationPoint StationPoint { get; set; }
        public List<Setup> ScanWorlds { get; } = new List<Setup>();
    }

    public class StationPoint
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
    }

    public class Setup
    {
        public Guid Id { get; set; }
        public Guid ProjectId { get; set; }
        public string Name { get; set; }
        public string InstrumentType { get; set; }
        public string InstrumentSerialNr { get; set; }
        public string InstrumentFirmware { get; set; }
        public GpsPosition LastGpsPosition { get; set; }
        public Guid ThumbnailId { get; set; }
        public List<Result> Results { get; } = new List<Result>();
        public Array Pose { get; set; }
        public string Report { get; set; }
    }

    public class GpsPosition
    {
        public Angle Latitude { get; set; }
        public Angle Longitude { get; set; }
    }

    public class Angle
    {
        public double Degree { get; set; }
    }

    public class ResultInfo
    {
        public Guid Id { get; set; }
        public Guid ProjectId { get; set; }
        public Guid SetupId { get; set; }
        public string Address { get; set; }
    }

    public class Result : ResultInfo
    {
    }

    public class RangeScanResult : Result
    {
        public int NumScannedLines { get; set; }
        public List<DecompressedLine> Lines { get; } = new List<DecompressedLine>();
        public BlobReference Preview { get; set; }
    }

    public class TargetScanResult : RangeScanResult
    {
        public string Name { get; set; }
        public Vector Position { get; set; }
        public double ScaleFactor { get; set; }

        /// <summary>The preview of each face, indexed by <see cref="Face"/>.</summary>
        public BlobReference[] FacePreviews { get; set; }
    }

    public class ImageScanResult : Result
    {
        public List<ScanImage> Images { get; } = new List<ScanImage>();
    }

    public class ScanImage
    {
        public int Index { get; set; }
        public BlobReference Blob { get; set; }
        public InteriorOrientation InteriorOrientation { get; set; }
    }

    public class InteriorOrientation
    {
        public double PrincipalPointX { get; set; }
        public double PrincipalPointY { get; set; }
        public double FocalLength { get; set; }
        public double PixelSize { get; set; }
    }

    public class ImageScanExtCamResult : Result
    {
        public FishEyePicture[] Pictures { get; set; }
    }

    public class FishEyePicture
    {
        public int Index { get; set; }
        public BlobReference Blob { get; set; }
        public FishEyeModel Model { get; set; }
    }

    public class FishEyeModel
    {
        public Array RKin { get; set; }
        public VirtualCamera VCam { get; set; }
        public bool IsCamOriCalib { get; set; }
    }

    public class VirtualCamera
    {
        public float[] Params { get; set; }
    }

    public class BlobReference
    {
        public Guid BlobSliceId { get; set; }
    }

    public class Tag
    {
        public Guid Id { get; set; }
        public DateTime Created { get; set; }
        public Guid ProjectId { get; set; }

        /// <summary>Empty for a tag of the project itself.</summary>
        public Guid SetupId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public Vector Position { get; set; }
        public string MimeType { get; set; }
        public string Filename { get; set; }
        public BlobReference Blob { get; set; }
        public Guid ThumbnailId { get; set; }
    }

    public class Vector
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
    }

    public class Bundle
    {
        public Guid Id { get; set; }
        public Guid ProjectId { get; set; }
        public string Name { get; set; }
        public DateTime Created { get; set; }
        public Guid ThumbnailId { get; set; }
        public List<Guid> SetupIds { get; } = new List<Guid>();
    }

    public enum LinkKind
    {
        Icp = 0,
        Manual = 1
    }

    public class Link
    {
        public Guid FromSetupId { get; set; }
        public Guid ToSetupId { get; set; }
        public DateTime Created { get; set; }
        public Guid BundleId { get; set; }
        public LinkKind Type { get; set; }
    }

    public class Thumbnail
    {
        public Guid Id { get; set; }
        public BlobReference BlobData { get; set; }
    }

    public enum LwpoType
    {
        RangeIndices,
        Intensities,
        Validities
    }

    public class LwpoSlice
    {
        public Guid Id { get; set; }
        public Guid SetupId { get; set; }
        public LwpoType Type { get; set; }
        public BlobReference Blob { get; set; }
    }

    public class ScanStoreFault
    {
        public string Message { get; set; }
    }

    public class TargetType
    {
        public string InstrumentType { get; set; }
        public string Name { get; set; }
    }

    public enum MixedPixelFilterSetting
    {
        Low = 0,
        Medium = 1,
        High = 2
    }

    public interface IFilterConfiguration
    {
        /// <summary>Remove intensity overloaded pixels, remove mixed pixels, smoothing, mixed pixel filter.</summary>
        Tuple<bool, bool, bool, MixedPixelFilterSetting> GetTuple();
    }

    public class FilterConfiguration : IFilterConfiguration
    {
        private readonly Tuple<bool, bool, bool, MixedPixelFilterSetting> settings;

        public FilterConfiguration(bool removeIntensityOverloadedPixels, bool removeMixedPixels, bool smoothing, MixedPixelFilterSetting mixedPixelFilter)
        {
            settings = Tuple.Create(removeIntensityOverloadedPixels, removeMixedPixels, smoothing, mixedPixelFilter);
        }

        public Tuple<bool, bool, bool, MixedPixelFilterSetting> GetTuple()
        {
            return settings;
        }
    }
}
