using System;
using System.IO;
using Alrinor.Scanning.Data;
using Alrinor.Scanning.Measurement.Data;
using Alrinor.Scanning.Measurement.Decoders;
using Alrinor.Scanning.ScannerAPI.Control;
using Alrinor.Scanning.ScannerAPI.Data;
using Xunit;
using PixelFormat = Alrinor.Scanning.Measurement.Data.PixelFormat;

/// <summary>Tags, registration, cube maps and thumbnails of a project, through Cyclone.</summary>
public class ProjectDataTests
{
    private readonly RecordedScanner scanner = new RecordedScanner();
    private readonly IScannerDataCyclone data;
    private readonly Guid projectId;

    public ProjectDataTests()
    {
        data = (IScannerDataCyclone)new ScannerControlCyclone(RecordedScanner.Key).Connect(scanner.Address);
        projectId = scanner.Project.Id;
    }

    [Fact]
    public void TagsOfTheProjectAndOfAScanWorldWithTheirBlobs()
    {
        byte[] note = { 1, 2, 3 };
        // The directory part of Filename is dropped, so FileName reads "crack.jpg".
        scanner.Project.Tags.Add(new Tag { Id = Guid.NewGuid(), ProjectId = projectId, Name = "Crack", Filename = "notes/crack.jpg", Blob = scanner.Blob(note), Position = new Vector { X = 1.5 } });
        // A SetupId makes this a scan-world tag, so GetProjectTags must leave it out.
        scanner.Project.Tags.Add(new Tag { Id = Guid.NewGuid(), ProjectId = projectId, SetupId = scanner.Setup.Id, Name = "Door" });

        ITag projectTag = Assert.Single(data.GetProjectTags(projectId));
        Assert.Equal("Crack", projectTag.Name);
        Assert.Equal("crack.jpg", projectTag.FileName);
        Assert.Equal(1.5, projectTag.Position.X);
        var blob = new MemoryStream();
        data.GetTagBlob(projectId, projectTag.BlobId).CopyTo(blob);
        Assert.Equal(note, blob.ToArray());

        ITag scanWorldTag = Assert.Single(data.GetScanWorldTags(projectId, scanner.Setup.Id));
        Assert.Equal("Door", scanWorldTag.Name);
        // A tag without a position or a blob gives a null Position and Guid.Empty for BlobId.
        Assert.Null(scanWorldTag.Position);
        Assert.Equal(Guid.Empty, scanWorldTag.BlobId);
        // An unknown blob id gives null, not an exception.
        Assert.Null(data.GetTagBlob(projectId, Guid.NewGuid()));
    }

    [Fact]
    public void RegistrationGivesBundlesTheirSetupsLinksAndPoses()
    {
        var bundle = new Bundle { Id = Guid.NewGuid(), ProjectId = projectId, Name = "Floor 1", Created = new DateTime(2026, 12, 2) };
        bundle.SetupIds.Add(scanner.Setup.Id);
        scanner.Project.Bundles.Add(bundle);
        // ToSetupId names no setup in the project, yet the link is still listed.
        scanner.Project.Links.Add(new Link { FromSetupId = scanner.Setup.Id, ToSetupId = Guid.NewGuid(), BundleId = bundle.Id, Type = LinkKind.Manual });

        IBundle found = Assert.Single(data.GetBundles(projectId));
        Assert.Equal("Floor 1", found.Name);
        Assert.Equal(new DateTime(2026, 12, 2), found.Created);
        Assert.Equal(scanner.Setup.Id, Assert.Single(data.GetSetupsInBundle(projectId, found.Id)));
        ILink link = Assert.Single(data.GetLinks(projectId));
        Assert.Equal(LinkType.Manual, link.Type);
        Assert.Equal(bundle.Id, link.BundleId);
        // Row 1, column 3 is the Y translation of the recorded pose (10, 20, 30).
        Assert.Equal(20, data.GetSetupPose(projectId, scanner.Setup.Id)[1, 3]);
    }

    [Fact]
    public void CubeMapsGiveDepthsIntensitiesAndValidities()
    {
        Guid setupId = scanner.Setup.Id;
        // Before any slice is added, each cube map is null.
        Assert.Null(data.GetRangeLwpo(projectId, setupId));
        Assert.Null(data.GetIntensityLwpo(projectId, setupId));
        Assert.Null(data.GetValidityLwpo(projectId, setupId));

        // One 2×2 face whose four F32 pixels each hold 3.0.
        byte[] ranges = new byte[16];
        for (int i = 0; i < 4; i++)
        {
            BitConverter.GetBytes(3f).CopyTo(ranges, 4 * i);
        }
        AddLwpo(LwpoType.RangeIndices, PixelFormat.I_F32, ranges);
        // The same bytes serve as intensities; unlike ranges, they come back unchanged.
        AddLwpo(LwpoType.Intensities, PixelFormat.I_F32, ranges);
        AddLwpo(LwpoType.Validities, PixelFormat.I_U8, new byte[] { 1, 0, 1, 1 });

        ICubemap depths = data.GetRangeLwpo(projectId, setupId);
        // PixelFormat here means the measurement enum through the alias, so the API enum has to be
        // spelled out.
        Assert.Equal(Alrinor.Scanning.ScannerAPI.Data.PixelFormat.I_F32, depths.Face(5).Format);
        // Byte 12 is the fourth 4-byte float. The stored 3 comes back as 3 / sqrt(1.5) ≈ 2.449.
        Assert.Equal(3 / Math.Sqrt(1.5), BitConverter.ToSingle(depths.Face(5).Data, 12), 5);
        // 6 faces × 4 pixels × 4 bytes = 96.
        Assert.Equal(96, depths.RawDataSizeInBytes());
        Assert.Equal(ranges, data.GetIntensityLwpo(projectId, setupId).Face(0).Data);
        ICubemap validities = data.GetValidityLwpo(projectId, setupId);
        Assert.Equal(new byte[] { 1, 0, 1, 1 }, validities.Face(2).Data);
        // 6 faces × 4 pixels × 1 byte = 24.
        Assert.Equal(24, validities.RawDataSizeInBytes());
    }

    [Fact]
    public void ThumbnailIsDecodedIntoAPixelMatrix()
    {
        var thumbnail = new Thumbnail { Id = scanner.Project.ThumbnailId, BlobData = scanner.Blob(Encode(new PixelMatrix { Width = 2, Height = 1, Format = PixelFormat.RGB_U8, Data = new byte[] { 9, 8, 7, 6, 5, 4 } })) };
        scanner.Project.Thumbnails.Add(thumbnail);

        IPixelMatrix matrix = data.GetThumbnail(projectId, thumbnail.Id);

        Assert.Equal(2u, matrix.Width);
        Assert.Equal(1u, matrix.Height);
        // RGB_U8 takes 3 bytes per pixel, so 2 × 1 × 3 = 6 bytes.
        Assert.Equal(3u, matrix.PixelSizeInBytes);
        Assert.Equal(6, matrix.CalculatePixelMatrixSizeInBytes());
        Assert.Equal(new byte[] { 9, 8, 7, 6, 5, 4 }, matrix.Data);
        // An unknown thumbnail id gives null.
        Assert.Null(data.GetThumbnail(projectId, Guid.NewGuid()));
    }

    private void AddLwpo(LwpoType type, PixelFormat format, byte[] face)
    {
        var cubeMap = new CubeMap();
        // All six faces share one data array, so any face index reads the same bytes.
        for (int i = 0; i < 6; i++)
        {
            cubeMap.Faces[i] = new PixelMatrix { Width = 2, Height = 2, Format = format, Data = face };
        }
        var stream = new MemoryStream();
        CubeMapArchiver.Encode(cubeMap, stream);
        scanner.Project.LwpoSlices.Add(new LwpoSlice { Id = Guid.NewGuid(), SetupId = scanner.Setup.Id, Type = type, Blob = scanner.Blob(stream.ToArray()) });
    }

    private static byte[] Encode(PixelMatrix matrix)
    {
        var stream = new MemoryStream();
        new PixelMatrixCodec(stream).Encode(matrix);
        return stream.ToArray();
    }
}
