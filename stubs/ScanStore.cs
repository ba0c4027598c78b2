// Stand-in for the maker's scan store service (Alrinor.Scanning.Data), which cannot be had here:
// the projects a scanner or a local data server holds, kept in memory and looked up by id.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using Alrinor.Scanning.Measurement;

namespace Alrinor.Scanning.Data
{
    public interface IScanStore
    {
        ProjectInfo[] GetProjects();
        Project GetProject(Guid projectId);
        Project CreateProject(string name, string creator);
        void DeleteProject(Guid projectId);
        bool CopyProject(Guid projectId, string exportPath, bool overwrite);
        Result[] GetResults(Guid projectId, Guid setupId);
        Result[] GetResults(Setup setup);
        string GetSetupReport(Guid projectId, Guid setupId);
        Array GetSetupPose(Guid projectId, Guid setupId);
        Tag[] GetProjectTags(Guid projectId);
        Tag[] GetSetupTags(Guid projectId, Guid setupId);
        Stream GetBlobSliceStream(Guid projectId, Guid blobId);
        Bundle[] GetBundles(Guid projectId);
        Guid[] GetSetupsInBundle(Guid projectId, Guid bundleId);
        Link[] GetLinks(Guid projectId);
        Guid[] GetLwpoSliceIds(Guid projectId, Guid setupId);
        LwpoType GetLwpoSliceType(Guid projectId, Guid lwpoSliceId);
        Stream GetLwpoSliceStream(Guid projectId, Guid lwpoSliceId);
        Thumbnail GetThumbnail(Guid projectId, Guid thumbnailId);
        string GetChallenge();
        TargetType[] GetPredefinedTargetTypes(string instrumentType);
        IEnumerable<IDecompressedLine> GetLines(RangeScanResult result, Action<double> progress, Tuple<bool, bool, bool, MixedPixelFilterSetting> filter,
            string responseKey, bool applyEnvironmentalCorrection, bool allowHardwareAcceleration, ISelectOpenClDevice device, Face? face);
    }

    public class ScanStore : IScanStore
    {
        public List<Project> Projects { get; } = new List<Project>();

        public List<TargetType> TargetTypes { get; } = new List<TargetType>();

        public ProjectInfo[] GetProjects()
        {
            return Projects.Select(p => new ProjectInfo { Id = p.Id, Size = p.Blobs.Values.Sum(b => (long)b.Length) }).ToArray();
        }

        public Project GetProject(Guid projectId)
        {
            return Projects.FirstOrDefault(p => p.Id == projectId);
        }

        public Project CreateProject(string name, string creator)
        {
            var project = new Project { Id = Guid.NewGuid(), Name = name, Creator = creator, Date = DateTime.Now };
            Projects.Add(project);
            return project;
        }

        public void DeleteProject(Guid projectId)
        {
            Projects.RemoveAll(p => p.Id == projectId);
        }

        public bool CopyProject(Guid projectId, string exportPath, bool overwrite)
        {
            ScanStore target = LocalDataServer.Store(exportPath);
            if (target.GetProject(projectId) != null)
            {
                if (!overwrite)
                {
                    return false;
                }
                target.DeleteProject(projectId);
            }
            target.Projects.Add(GetProject(projectId));
            return true;
        }

        public Result[] GetResults(Guid projectId, Guid setupId)
        {
            return GetResults(GetSetup(projectId, setupId));
        }

        public Result[] GetResults(Setup setup)
        {
            return setup.Results.ToArray();
        }

        public string GetSetupReport(Guid projectId, Guid setupId)
        {
            return GetSetup(projectId, setupId).Report;
        }

        public Array GetSetupPose(Guid projectId, Guid setupId)
        {
            return GetSetup(projectId, setupId).Pose;
        }

        public Tag[] GetProjectTags(Guid projectId)
        {
            return GetSetupTags(projectId, Guid.Empty);
        }

        public Tag[] GetSetupTags(Guid projectId, Guid setupId)
        {
            return GetProject(projectId).Tags.Where(t => t.SetupId == setupId).ToArray();
        }

        public Stream GetBlobSliceStream(Guid projectId, Guid blobId)
        {
            if (!GetProject(projectId).Blobs.TryGetValue(blobId, out byte[] data))
            {
                throw new FaultException<ScanStoreFault>(new ScanStoreFault { Message = "Unknown blob slice " + blobId });
            }
            return new MemoryStream(data, false);
        }

        public Bundle[] GetBundles(Guid projectId)
        {
            return GetProject(projectId).Bundles.ToArray();
        }

        public Guid[] GetSetupsInBundle(Guid projectId, Guid bundleId)
        {
            return GetProject(projectId).Bundles.First(b => b.Id == bundleId).SetupIds.ToArray();
        }

        public Link[] GetLinks(Guid projectId)
        {
            return GetProject(projectId).Links.ToArray();
        }

        public Guid[] GetLwpoSliceIds(Guid projectId, Guid setupId)
        {
            return GetProject(projectId).LwpoSlices.Where(s => s.SetupId == setupId).Select(s => s.Id).ToArray();
        }

        public LwpoType GetLwpoSliceType(Guid projectId, Guid lwpoSliceId)
        {
            return GetLwpoSlice(projectId, lwpoSliceId).Type;
        }

        public Stream GetLwpoSliceStream(Guid projectId, Guid lwpoSliceId)
        {
            return GetBlobSliceStream(projectId, GetLwpoSlice(projectId, lwpoSliceId).Blob.BlobSliceId);
        }

        public Thumbnail GetThumbnail(Guid projectId, Guid thumbnailId)
        {
            return GetProject(projectId).Thumbnails.FirstOrDefault(t => t.Id == thumbnailId);
        }

        public string GetChallenge()
        {
            return Guid.NewGuid().ToString("N");
        }

        public TargetType[] GetPredefinedTargetTypes(string instrumentType)
        {
            return TargetTypes.Where(t => t.InstrumentType == instrumentType).ToArray();
        }

        public IEnumerable<IDecompressedLine> GetLines(RangeScanResult result, Action<double> progress, Tuple<bool, bool, bool, MixedPixelFilterSetting> filter,
            string responseKey, bool applyEnvironmentalCorrection, bool allowHardwareAcceleration, ISelectOpenClDevice device, Face? face)
        {
            foreach (DecompressedLine line in result.Lines.Where(l => face == null || l.LineFace == face))
            {
                yield return new DecompressedLine
                {
                    LineSpatialIndex = line.LineSpatialIndex,
                    NumElevations = line.NumElevations,
                    LineIndex = line.LineIndex,
                    LineFace = line.LineFace,
                    Az = (float[])line.Az.Clone(),
                    El = (float[])line.El.Clone(),
                    Range = (float[])line.Range.Clone(),
                    Intensity = (float[])line.Intensity.Clone(),
                    MixedPixel = Flags(line.MixedPixel, filter.Item2, line.NumElevations),
                    SaturatedPixel = Flags(line.SaturatedPixel, filter.Item1, line.NumElevations)
                };
            }
        }

        private static bool[] Flags(bool[] stored, bool keep, int count)
        {
            return keep && stored != null ? (bool[])stored.Clone() : new bool[count];
        }

        private Setup GetSetup(Guid projectId, Guid setupId)
        {
            return GetProject(projectId).Stations.SelectMany(s => s.ScanWorlds).First(s => s.Id == setupId);
        }

        private LwpoSlice GetLwpoSlice(Guid projectId, Guid lwpoSliceId)
        {
            return GetProject(projectId).LwpoSlices.First(s => s.Id == lwpoSliceId);
        }
    }
}
