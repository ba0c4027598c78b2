/*
 * Extends IScannerData with queries that each take a project id and return data from that project:
 * external camera images and decompressed scan lines of a result, project and scan-world tags and
 * their blobs, bundles with their setups, links, setup poses, range, intensity and validity cube
 * maps, and thumbnails.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Alrinor.Scanning.ScannerAPI.Data
{
	public interface IScannerDataCyclone : IScannerData
	{
		IEnumerable<IExtCamImageData> GetExtCameraImageData(Guid projectId, Guid scanWorldId, Guid resultId);

		IEnumerable<IDecompressedScanLine> GetDecompressedScanData(Guid projectId, Guid scanWorldId, Guid resultId, IAdvancedConfiguration advancedConfiguration, string responseKey);

		IEnumerable<ITag> GetProjectTags(Guid projectId);

		IEnumerable<ITag> GetScanWorldTags(Guid projectId, Guid scanWorldId);

		Stream GetTagBlob(Guid projectId, Guid blobId);

		IEnumerable<IBundle> GetBundles(Guid projectId);

		IEnumerable<Guid> GetSetupsInBundle(Guid projectId, Guid bundleId);

		IEnumerable<ILink> GetLinks(Guid projectId);

		double[,] GetSetupPose(Guid projectId, Guid setupId);

		ICubemap GetRangeLwpo(Guid projectId, Guid setupId);

		ICubemap GetIntensityLwpo(Guid projectId, Guid setupId);

		ICubemap GetValidityLwpo(Guid projectId, Guid setupId);

		IPixelMatrix GetThumbnail(Guid projectId, Guid thumbnailId);
	}
}
