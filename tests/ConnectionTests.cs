using System;
using System.Linq;
using System.ServiceModel;
using Alrinor.Scanning.ScannerAPI.Control;
using Alrinor.Scanning.ScannerAPI.Data;
using Xunit;

public class ConnectionTests
{
    /// <summary>
    /// xUnit builds a new class instance for every test, so each test gets its own scanner at its
    /// own address.
    /// </summary>
    private readonly RecordedScanner scanner = new RecordedScanner();

    [Fact]
    public void OnlyTheProductKeyOpensCyclone()
    {
        Assert.NotNull(new ScannerControlCyclone(RecordedScanner.Key).Connect(scanner.Address));
        // A key that differs from RecordedScanner.Key only in its last character is still refused,
        // so the whole key is compared.
        Assert.Equal("Authentication Failed", Assert.Throws<Exception>(() => new ScannerDataCyclone("F48878BF-09DA-4CC5-BED3-95290F72CE03")).Message);
        // The empty key fails too, and it fails in Connect rather than in the constructor.
        Assert.Equal("Authentication Failed", Assert.Throws<Exception>(() => new ScannerControlCyclone("").Connect(scanner.Address)).Message);
    }

    [Fact]
    public void ConnectGivesTheScannerInfoAndItsData()
    {
        var control = new ScannerControlExtended();
        IScannerData data = control.Connect(scanner.Address);

        Assert.Equal("P20", control.ScannerInfo.InstrumentType);
        Assert.Equal("1234567", control.ScannerInfo.SerialNumber);
        Assert.Equal("3.1", control.ScannerInfo.Firmware);
        Assert.Equal(scanner.Address, control.ScannerInfo.Address);
        Assert.Equal("Site", Assert.Single(data.GetProjects()).Name);
        // Addresses are "scanner-" plus a fresh GUID, so this one never names a recorded
        // instrument and connecting to it throws the service-model exception.
        Assert.Throws<EndpointNotFoundException>(() => control.Connect("scanner-nowhere"));
    }

    [Fact]
    public void InitProjectCreatesTheProjectOnceAndDeleteProjectRemovesIt()
    {
        var control = new ScannerControlExtended();
        IScannerData data = control.Connect(scanner.Address);

        control.InitProject("Survey", data);
        // The second call with the same name adds nothing; Assert.Single below depends on that.
        control.InitProject("Survey", data);

        IProject created = Assert.Single(data.GetProjects(), p => p.Name == "Survey");
        // The creator tells the two controls apart: Extended writes "ScannerAPIExtended" and
        // Cyclone writes "ScannerAPI".
        Assert.Equal("ScannerAPIExtended", created.Creator);
        Assert.Equal(0, created.NumberOfStations);
        data.DeleteProject(created.Id);
        // After the delete, only the project that the scanner recorded is left.
        Assert.Equal(new[] { "Site" }, data.GetProjects().Select(p => p.Name));
    }

    [Fact]
    public void CycloneInitProjectCreatesTheProjectAsScannerAPI()
    {
        var control = new ScannerControlCyclone(RecordedScanner.Key);
        IScannerData data = control.Connect(scanner.Address);

        control.InitProject("Survey", data);

        Assert.Equal("ScannerAPI", Assert.Single(data.GetProjects(), p => p.Name == "Survey").Creator);
    }

    [Fact]
    public void ProjectsAreDescribedWithStationsSizeAndThumbnail()
    {
        IScannerData data = new ScannerControlCyclone(RecordedScanner.Key).Connect(scanner.Address);

        var project = (IProjectCyclone)Assert.Single(data.GetProjects());

        Assert.Equal(scanner.Project.Id, project.Id);
        Assert.Equal("P20", project.Creator);
        Assert.Equal(new DateTime(2026, 12, 1), project.CreationDate);
        Assert.Equal(1, project.NumberOfStations);
        // Image and ExtCam each store Jpeg as a blob, so the expected size is 2 × 4 = 8 bytes.
        Assert.Equal(2 * scanner.Jpeg.Length, project.Size);
        Assert.Equal(scanner.Project.ThumbnailId, project.ThumbnailId);
    }

    [Fact]
    public void EachChallengeIsFresh()
    {
        IScannerData data = new ScannerControlExtended().Connect(scanner.Address);

        string first = data.GetChallengeForAuthentication();

        Assert.False(string.IsNullOrEmpty(first));
        // Two requests in a row must give different challenges.
        Assert.NotEqual(first, data.GetChallengeForAuthentication());
    }
}

/// <summary>The local data server is one for the process: every test that starts or stops it is here.</summary>
public class LocalDataServerTests
{
    /// <summary>
    /// A fresh folder for each test, so CopyProject without overwrite never finds an earlier export
    /// there.
    /// </summary>
    private readonly string folder = "/data/" + Guid.NewGuid().ToString("N");

    [Fact]
    public void TheLocalDataServerServesAFolderOnlyWhileItRuns()
    {
        var data = new ScannerDataExtended();
        // The server is shared by the whole process, so stop it first and do not rely on another
        // test having left it stopped.
        data.StopLocalDataServer();
        Assert.False(data.Connect(folder));

        Assert.True(data.StartLocalDataServer());
        // Starting the server again while it runs returns false.
        Assert.False(data.StartLocalDataServer());
        Assert.True(data.Connect(folder));
        Assert.Empty(data.GetProjects());

        data.StopLocalDataServer();
        Assert.False(data.Connect(folder));
    }

    [Fact]
    public void CopyProjectPutsTheProjectIntoTheExportFolderOnceUnlessOverwritten()
    {
        var scanner = new RecordedScanner();
        IScannerData data = new ScannerControlExtended().Connect(scanner.Address);

        Assert.True(data.CopyProject(scanner.Project.Id, folder, false));
        // The folder already holds the project, so a copy without overwrite is refused.
        Assert.False(data.CopyProject(scanner.Project.Id, folder, false));
        Assert.True(data.CopyProject(scanner.Project.Id, folder, true));

        // Read the export back through the local server to check that the copy really landed in
        // the folder.
        var local = new ScannerDataCyclone(RecordedScanner.Key);
        local.StartLocalDataServer();
        Assert.True(local.Connect(folder));
        Assert.Equal(scanner.Project.Id, Assert.Single(local.GetProjects()).Id);
        local.StopLocalDataServer();
    }
}
