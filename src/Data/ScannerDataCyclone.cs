using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Diagnostics;
using System.IO;
using System.ServiceModel;

using Alrinor.Scanning.Data;
using Alrinor.Scanning.Measurement;
using Alrinor.Scanning.Measurement.Data;
using Alrinor.Scanning.Measurement.Decoders;
using Alrinor.Scanning.ScannerAPI;
using Alrinor.Scanning.ScannerAPI.Data;

namespace Alrinor.Scanning.ScannerAPI.Data
{

    public sealed class ScannerDataCyclone : ScannerData, IScannerDataCyclone
    {
        #region Members

        private static readonly TraceSource traceSource = new TraceSource("ScannerAPICyclone");
        #endregion

        #region Constructors

        public ScannerDataCyclone(string key)
        {
            traceSource.TraceInformation("ScannerDataCyclone");
            var keyBytes = new ASCIIEncoding().GetBytes(key);
            var keyHash = new SHA1CryptoServiceProvider().ComputeHash(keyBytes);
            var keyCode = BitConverter.ToInt32(keyHash, 0);
            if (keyCode == -2003728723)
            {
                return;
            }
           
            if (keyCode == -576381939)
            {
                return;
            }
            if (keyCode == -850154147)
            {
                return;
            }
            
            throw new Exception("Authentication Failed");

        }

        #endregion

        #region Methods

        #region IScannerData methods

        public IEnumerable<IExtCamImageData> GetExtCameraImageData(Guid projectId, Guid scanWorldId, Guid resultId)
        {
            traceSource.TraceInformation("GetExtCameraImageData");
            var results = ScanStore.GetResults(projectId, scanWorldId);
            var result = results.FirstOrDefault(r => r.Id == resultId);
            var imageScanExtCamResult = result as ImageScanExtCamResult;
            if (imageScanExtCamResult == null)
            {
                yield break;
            }
            FishEyePicture[] pictures = imageScanExtCamResult.Pictures;
            foreach (var picture in pictures)
            {
                var blobStream = ScanStore.GetBlobSliceStream(imageScanExtCamResult.ProjectId, picture.Blob.BlobSliceId);
                yield return new ExtCamImages.ExtCamImageDataAdapter(imageScanExtCamResult, picture, blobStream);
            }
        }

        public IEnumerable<IDecompressedScanLine> GetDecompressedScanData(Guid projectId, Guid scanWorldId, Guid resultId, IAdvancedConfiguration advancedConfiguration, string responseKey)
        {
            traceSource.TraceInformation("GetDecompressedScanData");
            var filteredLines = GetFilteredLines(projectId, scanWorldId, resultId, advancedConfiguration, responseKey);
            if (filteredLines != null)
            {
                foreach (var line in filteredLines)
                {
                    yield return new DecompressedScanLineImpl(line);
                }
            }
        }

        public IEnumerable<ITag> GetProjectTags(Guid projectId)
        {
            traceSource.TraceInformation("GetProjectTags");
            foreach (var tag in ScanStore.GetProjectTags(projectId))
            {
                yield return new Tags.TagAdapter(tag);
            }
        }

        public IEnumerable<ITag> GetScanWorldTags(Guid projectId, Guid scanWorldId)
        {
            traceSource.TraceInformation("GetScanWorldTags");
            foreach (var tag in ScanStore.GetSetupTags(projectId, scanWorldId))
            {
                yield return new Tags.TagAdapter(tag);
            }
        }

        public System.IO.Stream GetTagBlob(Guid projectId, Guid blobId)
        {
            traceSource.TraceInformation("GetTagBlob");
            try
            {
                return ScanStore.GetBlobSliceStream(projectId, blobId);
            }
            catch (FaultException<Alrinor.Scanning.Data.ScanStoreFault> fault)
            {
                traceSource.TraceEvent(TraceEventType.Warning, 0, "Can not get blob slice {0} due to '{1}'", blobId, fault.Detail.Message);
                return null;
            }
        }

        #region Scan World Relationships/Project Setup

        public IEnumerable<IBundle> GetBundles(Guid projectId)
        {
            traceSource.TraceInformation("GetBundles");
            foreach (var bundle in ScanStore.GetBundles(projectId))
            {
                yield return new BundleWrappers.BundleSnapshot(bundle);
            }
        }

        public IEnumerable<Guid> GetSetupsInBundle(Guid projectId, Guid bundleId)
        {
            traceSource.TraceInformation("GetSetupsInBundle");
            foreach (var setupId in ScanStore.GetSetupsInBundle(projectId, bundleId))
            {
                yield return setupId;
            }
        }

        public IEnumerable<ILink> GetLinks(Guid projectId)
        {
            traceSource.TraceInformation("GetLinks");
            foreach (var link in ScanStore.GetLinks(projectId))
            {
                yield return new Links.LinkAdapter(link);
            }
        }

        #endregion


        public double[,] GetSetupPose(Guid projectId, Guid setupId)
        {
            traceSource.TraceInformation("GetSetupPose: setupId {0}", setupId);
            return (double[,])ScanStore.GetSetupPose(projectId, setupId);
        }

        public ICubemap GetRangeLwpo(Guid projectId, Guid setupId)
        {
            traceSource.TraceInformation("GetRangeLwpo");
            var stream = GetRangeLwpoStream(projectId, setupId);
            if (stream == null)
            {
                return null;
            }
            var cubeMap = CubeMapArchiver.Decode(stream);
            return new CubemapWrappers.CubemapAdapter(cubeMap, true);
        }

        private Stream GetRangeLwpoStream(Guid projectId, Guid setupId)
        {
            var lwpoSliceIds = ScanStore.GetLwpoSliceIds(projectId, setupId);
            foreach (var lwpoSlice in lwpoSliceIds)
            {
                LwpoType lwpoSliceType = ScanStore.GetLwpoSliceType(projectId, lwpoSlice);
                if (lwpoSliceType == LwpoType.RangeIndices)
                {
                    try
                    {
                        return ScanStore.GetLwpoSliceStream(projectId, lwpoSlice);
                    }
                    catch (FaultException<Alrinor.Scanning.Data.ScanStoreFault> ex)
                    {
                        traceSource.TraceEvent(TraceEventType.Warning, 0, "Can not get range lwpo slice for setup {0} due to '{1}'", setupId, ex.Detail.Message);
                        return null;
                    }
                }
            }
            return null;
        }

        private Stream GetIntensityLwpoStream(Guid projectId, Guid setupId)
        {
            var lwpoSliceIds = ScanStore.GetLwpoSliceIds(projectId, setupId);
            foreach (var lwpoSlice in lwpoSliceIds)
            {
                LwpoType lwpoSliceType = ScanStore.GetLwpoSliceType(projectId, lwpoSlice);
                if (lwpoSliceType == LwpoType.Intensities)
                {
                    try
                    {
                        return ScanStore.GetLwpoSliceStream(projectId, lwpoSlice);
                    }
                    catch (FaultException<Alrinor.Scanning.Data.ScanStoreFault> fault)
                    {
                        traceSource.TraceEvent(TraceEventType.Warning, 0, "Can not get intensity lwpo slice for setup {0} due to '{1}'", setupId, fault.Detail.Message);
                        return null;
                    }
                }
            }
            return null;
        }

        private Stream GetValidityLwpoStream(Guid projectId, Guid setupId)
        {
            var lwpoSliceIds = ScanStore.GetLwpoSliceIds(projectId, setupId);
            foreach (var lwpoSlice in lwpoSliceIds)
            {
                LwpoType lwpoSliceType = ScanStore.GetLwpoSliceType(projectId, lwpoSlice);
                if (lwpoSliceType == LwpoType.Validities)
                {
                    try
                    {
                        return ScanStore.GetLwpoSliceStream(projectId, lwpoSlice);
                    }
                    catch (FaultException<Alrinor.Scanning.Data.ScanStoreFault> fault)
                    {
                        traceSource.TraceEvent(TraceEventType.Warning, 0, "Can not get validity lwpo slice for setup {0} due to '{1}'", setupId, fault.Detail.Message);
                        return null;
                    }
                }
            }
            return null;
        }

        public ICubemap GetIntensityLwpo(Guid projectId, Guid setupId)
        {
            traceSource.TraceInformation("GetIntensityLwpo: setupId {0}", setupId);
            var stream = GetIntensityLwpoStream(projectId, setupId);
            if (stream == null)
            {
                return null;
            }
            var cubeMap = CubeMapArchiver.Decode(stream);
            return new CubemapWrappers.CubemapAdapter(cubeMap, false);
        }

        public ICubemap GetValidityLwpo(Guid projectId, Guid setupId)
        {
            traceSource.TraceInformation("GetValidityLwpo");
            var stream = GetValidityLwpoStream(projectId, setupId);
            if (stream == null)
            {
                return null;
            }
            var cubeMap = CubeMapArchiver.Decode(stream);
            return new CubemapWrappers.CubemapAdapter(cubeMap, false);
        }

        public IEnumerable<IDecompressedLine> GetFilteredLines(Guid projectId, Guid scanWorldId, Guid resultId, IAdvancedConfiguration advancedConfiguration, string responseKey)
        {
            traceSource.TraceInformation("GetFilteredLines");
            var results = ScanStore.GetResults(projectId, scanWorldId);
            var result = results.FirstOrDefault(r => r.Id == resultId);
            var rangeScanResult = result as RangeScanResult;
            if (rangeScanResult == null)
            {
                return null;
            }
            var applyEnvironmentalCorrection = advancedConfiguration.ApplyEnvironmentalCorrection;
            var filterConfiguration = advancedConfiguration.GetFilterConfiguration(true);
            var allowHardwareAcceleration = advancedConfiguration.AllowHardwareAcceleration;
            Alrinor.Scanning.Face? face;
            if (!advancedConfiguration.SplitDoubleScan)
            {
                face = null;
            }
            else
            {
                face = ((advancedConfiguration.DoubleScanFace == Face.Positive) ? Alrinor.Scanning.Face.Positive : Alrinor.Scanning.Face.Negative);
            }
            if (advancedConfiguration is IAdvancedConfigurationCyclone advancedConfigurationCyclone)
            {
                ISelectOpenClDevice selectOpenClDevice = CreateOpenClDeviceSelector(advancedConfigurationCyclone.HardwareDevice);
                return ScanStore.GetLines(rangeScanResult, null, filterConfiguration.GetTuple(), responseKey, applyEnvironmentalCorrection, allowHardwareAcceleration, selectOpenClDevice, face);
            }
            return ScanStore.GetLines(rangeScanResult, null, filterConfiguration.GetTuple(), responseKey, applyEnvironmentalCorrection, allowHardwareAcceleration, null, face);
        }

        private ISelectOpenClDevice CreateOpenClDeviceSelector(HardwareDevice hardwareDevice)
        {
            ISelectOpenClDevice selectOpenClDevice;
            switch (hardwareDevice)
            {
                case HardwareDevice.IntelCpu:
                    selectOpenClDevice = new SelectOpenClDeviceIntelCpu();
                    break;
                case HardwareDevice.IntelGpu:
                    selectOpenClDevice = new SelectOpenClDeviceIntelGpu();
                    break;
                case HardwareDevice.NvidiaOrAmdGpu:
                    selectOpenClDevice = new SelectOpenClDeviceNvidiaOrAmdGpu();
                    break;
                case HardwareDevice.Default:
                    selectOpenClDevice = new SelectOpenClDeviceDefault();
                    break;
                default:
                    throw new ArgumentException("Hardware device not yet supported");

            }
            return selectOpenClDevice;
        }

        public override List<IProject> GetProjects()
        {
            traceSource.TraceInformation("GetProjects");
            var projectInfos = ScanStore.GetProjects();
            var list = new List<IProject>();
            foreach (var item in projectInfos)
            {
                var project = ScanStore.GetProject(item.Id);
                list.Add(new ProjectWrappers.ProjectWithThumbnail(item, project));
            }
            return list;
        }

        public override List<IScanWorld> GetScanWorlds(Guid projectId, Guid stationId)
        {
            traceSource.TraceInformation("GetScanWorlds");
            var project = ScanStore.GetProject(projectId);
            var stations = project.Stations;
            var station = stations.FirstOrDefault(s => s.StationPoint.Id == stationId);
            var scanWorlds = station.ScanWorlds;
            var list = new List<IScanWorld>();
            foreach (var item in scanWorlds)
            {
                var results = ScanStore.GetResults(item);
                var setupReport = ScanStore.GetSetupReport(item.ProjectId, item.Id);
                list.Add(new ScanWorldWrappers.GeoScanWorld(item, results, setupReport));
            }
            return list;
        }

        #endregion

        #region IScannerDataCyclone methods

        public override IEnumerable<IScanLine> GetScanData(Guid projectId, Guid scanWorldId, Guid resultId, IAdvancedConfiguration advancedConfiguration, string responseKey)
        {
            traceSource.TraceInformation("GetScanData");
            var results = ScanStore.GetResults(projectId, scanWorldId);
            var result = results.FirstOrDefault(r => r.Id == resultId);
            var rangeScanResult = result as RangeScanResult;
            if (rangeScanResult == null)
            {
                yield break;
            }
            Progress = 0;
            var applyEnvironmentalCorrection = advancedConfiguration.ApplyEnvironmentalCorrection;
            var filterConfiguration = advancedConfiguration.GetFilterConfiguration(true);
            var allowHardwareAcceleration = advancedConfiguration.AllowHardwareAcceleration;
            Alrinor.Scanning.Face? face;
            if (!advancedConfiguration.SplitDoubleScan)
            {
                face = null;
            }
            else
            {
                face = ((advancedConfiguration.DoubleScanFace == Face.Positive) ? Alrinor.Scanning.Face.Positive : Alrinor.Scanning.Face.Negative);
            }
            var decompressedLines = ScanStore.GetLines(rangeScanResult, null, filterConfiguration.GetTuple(), responseKey, applyEnvironmentalCorrection, allowHardwareAcceleration, null, face);
            var numLinesRead = 0;
            foreach (var item in decompressedLines)
            {
                numLinesRead++;
                Progress = 100 * numLinesRead / rangeScanResult.NumScannedLines;
                yield return new DecompressedScanLineImpl(item);
            }
        }

        public IPixelMatrix GetThumbnail(Guid projectId, Guid thumbnailId)
        {
            traceSource.TraceInformation("GetThumbnail");
            try
            {
                var thumbnail = ScanStore.GetThumbnail(projectId, thumbnailId);
                if (thumbnail == null)
                {
                    return null;
                }
                using (var stream = ScanStore.GetBlobSliceStream(projectId, thumbnail.BlobData.BlobSliceId))
                {
                    var pixelMatrix = new PixelMatrix();
                    var pixelMatrixCodec = new PixelMatrixCodec(stream);
                    pixelMatrixCodec.Decode(pixelMatrix);
                    return new PixelMatrices.PixelMatrixAdapter(pixelMatrix);
                }
            }
            catch (FaultException<Alrinor.Scanning.Data.ScanStoreFault> fault)
            {
                traceSource.TraceEvent(TraceEventType.Warning, 0, "Can not get thumbnail {0} due to '{1}'", thumbnailId, fault.Detail.Message);
                return null;
            }
        }

        #endregion

        #endregion
    }
}
