using System;
using Alrinor.Scanning;
using Alrinor.Scanning.Control;
using Alrinor.Scanning.Data;
using Alrinor.Scanning.Measurement;

/// <summary>
/// A scanner on the stand-in network, with one project as the scanner would have recorded it: a station with a setup
/// holding a range scan (two lines, one a face, a mixed, a saturated and an invalid point), a target scan, an image
/// result and an external camera result.
/// </summary>
internal class RecordedScanner
{
    /// <summary>The product key that ScannerDataExtended passes to ScannerDataCyclone.</summary>
    public const string Key = "F48878BF-09DA-4CC5-BED3-95290F72CE02";

    /// <summary>
    /// A GUID makes the address unique, so instruments of different tests never meet.
    /// </summary>
    public readonly string Address = "scanner-" + Guid.NewGuid().ToString("N");
    public readonly Instrument Instrument;
    public readonly Project Project = new Project { Id = Guid.NewGuid(), Name = "Site", Creator = "P20", Date = new DateTime(2026, 12, 1), ThumbnailId = Guid.NewGuid() };
    public readonly Station Station = new Station { StationPoint = new StationPoint { Id = Guid.NewGuid(), Name = "Station 1" } };
    public readonly Setup Setup;
    public readonly RangeScanResult Scan;
    public readonly TargetScanResult Target;
    public readonly ImageScanResult Image;
    public readonly ImageScanExtCamResult ExtCam;
    public readonly byte[] Jpeg = { 0xFF, 0xD8, 0xFF, 0xD9 };

    public RecordedScanner()
    {
        Instrument = new Instrument(Address, new SystemInfo { InstrumentType = "P20", SerialNr = "1234567", FirmwareNr = "3.1" });
        Instrument.ScanStore.Projects.Add(Project);
        // The second type belongs to another instrument, and tests expect only the P20 one.
        Instrument.ScanStore.TargetTypes.Add(new TargetType { InstrumentType = "P20", Name = "BW 6\"" });
        Instrument.ScanStore.TargetTypes.Add(new TargetType { InstrumentType = "RTC360", Name = "Sphere" });
        // The last column of Pose is the translation (10, 20, 30).
        Setup = new Setup
        {
            Id = Guid.NewGuid(), ProjectId = Project.Id, Name = "Setup 1", InstrumentType = "P20", InstrumentSerialNr = "1234567",
            InstrumentFirmware = "3.1", ThumbnailId = Guid.NewGuid(), Report = "levelled",
            LastGpsPosition = new GpsPosition { Latitude = new Angle { Degree = 47.5 }, Longitude = new Angle { Degree = 8.25 } },
            Pose = new double[,] { { 1, 0, 0, 10 }, { 0, 1, 0, 20 }, { 0, 0, 1, 30 }, { 0, 0, 0, 1 } }
        };
        Station.ScanWorlds.Add(Setup);
        Project.Stations.Add(Station);

        Scan = Add(new RangeScanResult { NumScannedLines = 2 });
        // Azimuth and elevation are in radians: (0,0,r 2) gives (2,0,0), (π/2,0,r 3) gives Y 3,
        // and (0,π/2,r 4) gives Z 4.
        Scan.Lines.Add(Line(0, Face.FaceI, new[] { 0f, 1.5707964f, 0f }, new[] { 0f, 0f, 1.5707964f }, new[] { 2f, 3f, 4f }, new[] { 0.2f, 0.4f, 0f }));
        // The second point has intensity -1, which makes it invalid, so a search near azimuth 3.3
        // finds the range-5 point instead.
        Scan.Lines.Add(Line(1, Face.FaceII, new[] { 3.1415927f, 3.3f }, new[] { 0.5f, 0.5f }, new[] { 5f, 6f }, new[] { 0.6f, -1f }));
        // Index 1 is the mixed point and index 2 the saturated one.
        Scan.Lines[0].MixedPixel[1] = true;
        Scan.Lines[0].SaturatedPixel[2] = true;

        // ScaleFactor 2 doubles the position and ranges that are read scaled.
        Target = Add(new TargetScanResult { Name = "T1", Position = new Vector { X = 1, Y = 2, Z = 3 }, ScaleFactor = 2, NumScannedLines = 2 });
        // The point with intensity -1 is invalid, which leaves one valid point on each face.
        Target.Lines.Add(Line(0, Face.FaceI, new[] { 0.1f, 0.2f }, new[] { 0.1f, 0.1f }, new[] { 10f, 11f }, new[] { 0.5f, -1f }));
        Target.Lines.Add(Line(1, Face.FaceII, new[] { 3.2f }, new[] { -0.1f }, new[] { 10.5f }, new[] { 0.6f }));

        Image = Add(new ImageScanResult());
        Image.Images.Add(new ScanImage
        {
            Index = 0, Blob = Blob(Jpeg),
            InteriorOrientation = new InteriorOrientation { PrincipalPointX = 0.1, PrincipalPointY = -0.2, FocalLength = 4.5, PixelSize = 0.002 }
        });

        ExtCam = Add(new ImageScanExtCamResult());
        ExtCam.Pictures = new[]
        {
            new FishEyePicture
            {
                Index = 3, Blob = Blob(Jpeg),
                Model = new FishEyeModel { RKin = new double[,] { { 0, -1, 0 }, { 1, 0, 0 }, { 0, 0, 1 } }, VCam = new VirtualCamera { Params = new[] { 1.5f, 2.5f } }, IsCamOriCalib = true }
            }
        };
    }

    /// <summary>
    /// Every blob lives in Project.Blobs under a fresh id; tests that add tags, slices or
    /// thumbnails add to it too.
    /// </summary>
    public BlobReference Blob(byte[] data)
    {
        var id = Guid.NewGuid();
        Project.Blobs[id] = data;
        return new BlobReference { BlobSliceId = id };
    }

    private T Add<T>(T result) where T : Result
    {
        result.Id = Guid.NewGuid();
        result.ProjectId = Project.Id;
        result.SetupId = Setup.Id;
        Setup.Results.Add(result);
        return result;
    }

    private static DecompressedLine Line(int index, Face face, float[] az, float[] el, float[] range, float[] intensity)
    {
        return new DecompressedLine
        {
            LineIndex = index, LineSpatialIndex = index, NumElevations = az.Length, LineFace = face, Az = az, El = el, Range = range,
            Intensity = intensity, MixedPixel = new bool[az.Length], SaturatedPixel = new bool[az.Length]
        };
    }
}
