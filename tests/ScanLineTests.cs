using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Scanning;
using Alrinor.Scanning.ScannerAPI.Control;
using Alrinor.Scanning.ScannerAPI.Data;
using Xunit;

public class CycloneScanLineTests
{
    private readonly RecordedScanner scanner = new RecordedScanner();
    private readonly ScannerDataCyclone data;

    public CycloneScanLineTests()
    {
        data = (ScannerDataCyclone)new ScannerControlCyclone(RecordedScanner.Key).Connect(scanner.Address);
    }

    [Fact]
    public void ScanDataGivesCartesianPointsAndEndsAtFullProgress()
    {
        // ToList enumerates every line; only after that does Progress reach 100.
        var lines = data.GetScanData(scanner.Project.Id, scanner.Setup.Id, scanner.Scan.Id, new AdvancedConfigurationCyclone(false, false, MixedPixelFilter.Low), null).ToList();

        Assert.Equal(2, lines.Count);
        // (az 0, el 0, range 2) gives (2,0,0).
        Assert.Equal(new[] { 2.0, 0.0, 0.0 }, new[] { lines[0].X[0], lines[0].Y[0], lines[0].Z[0] });
        Assert.Equal(3, lines[0].Y[1], 5);
        Assert.Equal(4, lines[0].Z[2], 5);
        // Azimuth π and elevation 0.5 give X = 5·cos 0.5·cos π.
        Assert.Equal(-5 * Math.Cos(0.5), lines[1].X[0], 5);
        Assert.Equal(100, data.Progress);
    }

    [Fact]
    public void MixedAndSaturatedPointsAreMarkedOnlyWhenTheConfigurationRemovesThem()
    {
        IDecompressedScanLine removed = Decompressed(new AdvancedConfigurationCyclone(true, true, MixedPixelFilter.High)).First();
        // A removed mixed point reads -2 and a removed saturated one -3; the mixed flag stays set.
        Assert.Equal(new[] { 0.2f, -2f, -3f }, removed.Intensity);
        Assert.True(removed.MixedPixel[1]);

        IDecompressedScanLine kept = Decompressed(new AdvancedConfigurationCyclone(false, false, MixedPixelFilter.High)).First();
        Assert.Equal(new[] { 0.2f, 0.4f, 0f }, kept.Intensity);
        Assert.False(kept.MixedPixel[1]);

        // With only the second flag set, the mixed point is marked and the saturated one keeps 0.
        IDecompressedScanLine mixedOnly = Decompressed(new AdvancedConfigurationCyclone(false, true, MixedPixelFilter.High)).First();
        Assert.Equal(new[] { 0.2f, -2f, 0f }, mixedOnly.Intensity);
    }

    [Fact]
    public void SplitDoubleScanLoadsOnlyTheChosenFace()
    {
        var configuration = new AdvancedConfigurationCyclone(false, false, MixedPixelFilter.Low) { SplitDoubleScan = true, DoubleScanFace = Face.FaceII };
        IDecompressedScanLine back = Assert.Single(Decompressed(configuration));
        Assert.True(back.IsFaceII);
        Assert.Equal(1, back.LineIndex);

        configuration.DoubleScanFace = Face.FaceI;
        Assert.False(Assert.Single(Decompressed(configuration)).IsFaceII);
    }

    [Fact]
    public void AResultThatIsNoRangeScanHasNoLines()
    {
        var configuration = new AdvancedConfigurationCyclone(false, false, MixedPixelFilter.Low);

        // GetFilteredLines gives null for a result that is not a range scan, while
        // GetDecompressedScanData gives an empty sequence.
        Assert.Null(data.GetFilteredLines(scanner.Project.Id, scanner.Setup.Id, scanner.Image.Id, configuration, null));
        Assert.Empty(data.GetDecompressedScanData(scanner.Project.Id, scanner.Setup.Id, scanner.Image.Id, configuration, null));
    }

    [Fact]
    public void HardwareDeviceChoosesTheDeviceAndAnUnsupportedOneIsRefused()
    {
        var configuration = new AdvancedConfigurationCyclone(false, false, MixedPixelFilter.Low, false, ColorQuality.Medium, hardwareDevice: HardwareDevice.NvidiaOrAmdGpu);
        Assert.Equal(2, data.GetFilteredLines(scanner.Project.Id, scanner.Setup.Id, scanner.Scan.Id, configuration, null).Count());

        // The result is never enumerated, so the exception has to come from the call itself.
        configuration.HardwareDevice = (HardwareDevice)4;
        Assert.Throws<ArgumentException>(() => data.GetFilteredLines(scanner.Project.Id, scanner.Setup.Id, scanner.Scan.Id, configuration, null));
    }

    private IEnumerable<IDecompressedScanLine> Decompressed(IAdvancedConfiguration configuration)
    {
        return data.GetDecompressedScanData(scanner.Project.Id, scanner.Setup.Id, scanner.Scan.Id, configuration, null);
    }
}

public class ExtendedScanLineTests
{
    private readonly RecordedScanner scanner = new RecordedScanner();
    private readonly ScannerDataExtended data;

    public ExtendedScanLineTests()
    {
        data = (ScannerDataExtended)new ScannerControlExtended().Connect(scanner.Address);
    }

    [Fact]
    public void ScanDataWithoutColorsEndsAtFullProgress()
    {
        var lines = ScanData(new AdvancedConfiguration(false, false, MixedPixelFilter.Low)).ToList();

        Assert.Equal(2, lines.Count);
        Assert.False(lines[0].HasColors);
        Assert.Equal(2, lines[0].X[0], 5);
        Assert.Equal(100, data.GetProgress());
    }

    [Fact]
    public void ColorizedPointsThatTheImagesLeaveUncolouredGetTheirIntensityGray()
    {
        Assert.True(data.CanColorizePoints(scanner.Project.Id, scanner.Setup.Id));

        var lines = ScanData(new AdvancedConfiguration(false, false, MixedPixelFilter.Low, true, ColorQuality.Best)).ToList();

        Assert.True(lines[0].HasColors);
        // Grey from intensity: 0.2 × 255 = 51 and 0.4 × 255 = 102.
        Assert.Equal(new byte[] { 51, 102, 1 }, lines[0].Red);
        Assert.Equal(lines[0].Red, lines[0].Blue);
        // 0.6 × 255 = 153; the invalid point with intensity -1 gives 0.
        Assert.Equal(new byte[] { 153, 0 }, lines[1].Green);
        Assert.Equal(100, data.GetProgress());
    }

    [Fact]
    public void WithoutImagesPointsAreNotColorized()
    {
        // Without the image result there is nothing to colour from.
        scanner.Setup.Results.Remove(scanner.Image);

        Assert.False(data.CanColorizePoints(scanner.Project.Id, scanner.Setup.Id));
        Assert.All(ScanData(new AdvancedConfiguration(false, false, MixedPixelFilter.Low, true, ColorQuality.Medium)), line => Assert.False(line.HasColors));
        Assert.Equal(100, data.GetProgress());
    }

    private IEnumerable<IScanLine> ScanData(IAdvancedConfiguration configuration)
    {
        return data.GetScanData(scanner.Project.Id, scanner.Setup.Id, scanner.Scan.Id, configuration, null);
    }
}
