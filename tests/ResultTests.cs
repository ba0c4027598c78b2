using System;
using System.IO;
using System.Linq;
using Alrinor.Scanning.ScannerAPI.Control;
using Alrinor.Scanning.ScannerAPI.Data;
using Xunit;

public class ResultTests
{
    private readonly RecordedScanner scanner = new RecordedScanner();
    /// <summary>
    /// Kept as a field because its ScannerInfo is needed after Connect.
    /// </summary>
    private readonly ScannerControlCyclone control = new ScannerControlCyclone(RecordedScanner.Key);
    private readonly IScannerDataCyclone data;
    private readonly Guid projectId;
    private readonly Guid setupId;

    public ResultTests()
    {
        data = (IScannerDataCyclone)control.Connect(scanner.Address);
        projectId = scanner.Project.Id;
        setupId = scanner.Setup.Id;
    }

    [Fact]
    public void StationsAndScanWorldsDescribeTheSetup()
    {
        IStation station = Assert.Single(data.GetStations(projectId));
        Assert.Equal(scanner.Station.StationPoint.Id, station.Id);
        Assert.Equal("Station 1", station.Name);

        var scanWorld = (IScanWorldCyclone)Assert.Single(data.GetScanWorlds(projectId, station.Id));
        Assert.Equal(setupId, scanWorld.Id);
        Assert.Equal("Setup 1", scanWorld.Name);
        Assert.Equal("1234567", scanWorld.ScannerInfo.SerialNumber);
        Assert.Equal("3.1", scanWorld.ScannerInfo.Firmware);
        // Results come in the order the setup holds them.
        Assert.Equal(scanner.Setup.Results.Select(r => r.Id), scanWorld.Results.Select(r => r.Id));
        Assert.Equal("levelled", scanWorld.Report);
        Assert.Equal(47.5, scanWorld.GpsPosition.LatitudeInDegree);
        Assert.Equal(8.25, scanWorld.GpsPosition.LongitudeInDegree);
        Assert.Equal(scanner.Setup.ThumbnailId, scanWorld.ThumbnailId);
    }

    [Fact]
    public void ResultsAreSortedIntoScansTargetsAndImages()
    {
        IScanResult scan = Assert.Single(data.GetScanResults(projectId, setupId));
        Assert.Equal(scanner.Scan.Id, scan.Id);
        Assert.Equal(2, scan.NumScannedLines);

        IImageResult image = Assert.Single(data.GetImageResults(projectId, setupId));
        Assert.Equal(scanner.Image.Id, image.Id);
        Assert.Equal(1, image.NumImages);

        ITargetResult scaled = Assert.Single(data.GetTargetResults(projectId, setupId));
        Assert.Equal("T1", scaled.Name);
        // The position (1,2,3) times ScaleFactor 2.
        Assert.Equal(new[] { 2.0, 4.0, 6.0 }, new[] { scaled.Position.X, scaled.Position.Y, scaled.Position.Z });
        // Passing false gives the position as recorded.
        ITargetResult unscaled = Assert.Single(data.GetTargetResults(projectId, setupId, false));
        Assert.Equal(new[] { 1.0, 2.0, 3.0 }, new[] { unscaled.Position.X, unscaled.Position.Y, unscaled.Position.Z });
    }

    [Fact]
    public void DistanceFromScanIsTheRangeOfTheNearestValidPoint()
    {
        // The nearest point to (1.5, 0.1) is (π/2, 0), whose range is 3.
        Assert.Equal(3, data.GetDistanceFromScan(projectId, setupId, scanner.Scan.Id, 1.5, 0.1));
        // (3.3, 0.5) itself has intensity -1, so the valid neighbour (π, 0.5), range 5, is used.
        Assert.Equal(5, data.GetDistanceFromScan(projectId, setupId, scanner.Scan.Id, 3.3, 0.5));

        scanner.Scan.Lines.Clear();
        // Without lines there is no point, so the distance is NaN.
        Assert.True(double.IsNaN(data.GetDistanceFromScan(projectId, setupId, scanner.Scan.Id, 0, 0)));
    }

    [Fact]
    public void TargetDataGivesTheValidPointsOfTheChosenFace()
    {
        ITargetData faceOne = Assert.Single(data.GetTargetData(projectId, setupId, scanner.Target.Id, false, "response")).Value;
        // The recorded range 10 times ScaleFactor 2; the second face-I point is invalid.
        Assert.Equal(20, faceOne.Range, 5);
        Assert.Equal(0.1, faceOne.Az, 5);

        // The last false turns scaling off, so the range stays 10.5.
        var faceTwo = data.GetTargetData(projectId, setupId, scanner.Target.Id, true, "response", false);
        Assert.Equal(0, Assert.Single(faceTwo).Key);
        Assert.Equal(10.5, faceTwo[0].Range, 5);
        Assert.Equal(0.6, faceTwo[0].Intensity, 5);
    }

    [Fact]
    public void PredefinedTargetTypesAreThoseOfTheScannersType()
    {
        Assert.Equal("BW 6\"", Assert.Single(data.GetPredefinedTargetTypes(control.ScannerInfo)).Name);
    }

    [Fact]
    public void ImagesGiveTheirOrientationAndTheExternalCameraItsModelAndJpeg()
    {
        IImageData image = Assert.Single(data.GetImageData(projectId, setupId, scanner.Image.Id));
        Assert.Equal(0, image.Index);
        Assert.Equal(0.1, image.IntOrientation.PrincipalPointX);
        Assert.Equal(-0.2, image.IntOrientation.PrincipalPointY);
        Assert.Equal(4.5, image.IntOrientation.FocalLength);
        Assert.Equal(0.002, image.IntOrientation.PixelSize);

        IExtCamImageData picture = Assert.Single(data.GetExtCameraImageData(projectId, setupId, scanner.ExtCam.Id));
        Assert.Equal(3, picture.PictureIndex);
        Assert.Equal(-1, picture.RKin[0, 1]);
        Assert.Equal(new[] { 1.5, 2.5 }, picture.VCam);
        Assert.True(picture.IsCamOriCalib);
        var jpeg = new MemoryStream();
        picture.JpegStream.CopyTo(jpeg);
        Assert.Equal(scanner.Jpeg, jpeg.ToArray());

        // Asking for external camera data with an image-result id gives an empty result, not an
        // error.
        Assert.Empty(data.GetExtCameraImageData(projectId, setupId, scanner.Image.Id));
    }
}
