using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Media.Imaging;
using Alrinor.Scanning.Control;
using Alrinor.Scanning.Data;
using Alrinor.Scanning.Measurement;

namespace Alrinor.Scanning.ScannerAPI.Data
{
  /// <summary>The data access shared by all products: a connection to a scan store and what it holds.</summary>
  public abstract class ScannerData : IScannerData
  {
    private IScanStore scanStore;
    private int progress;
    /// <summary>Gets the scan store this object is connected to.</summary>
    public IScanStore ScanStore
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get { return scanStore; }
      [MethodImpl(MethodImplOptions.NoInlining)] private set { scanStore = value; }
    }

    /// <summary>Gets the progress of the current data processing in percent.</summary>
    public int Progress
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get { return progress; }
      [MethodImpl(MethodImplOptions.NoInlining)] protected set { progress = value; }
    }

    /// <summary>
    /// A failed connect sets ScanStore to null, dropping any earlier store, and returns false.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool Connect(string basePath)
    {
      ScanStore = LocalDataServer.Connect(basePath);
      return ScanStore != null;
    }

    /// <summary>Connects to the scan store of the scanner at the given address.</summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ConnectRemote(string address)
    {
      // Opens a new instrument connection and keeps only its scan store.
      ScanStore = Instrument.Connect(address).ScanStore;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public string GetChallengeForAuthentication()
    {
      // Needs a connected store; with ScanStore null, this throws NullReferenceException.
      return ScanStore.GetChallenge();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool StartLocalDataServer()
    {
      return LocalDataServer.Start();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void StopLocalDataServer()
    {
      LocalDataServer.Stop();
    }

    public abstract List<IProject> GetProjects();

    public abstract List<IScanWorld> GetScanWorlds(Guid projectId, Guid stationId);

    public abstract IEnumerable<IScanLine> GetScanData(Guid projectId, Guid scanWorldId, Guid resultId, IAdvancedConfiguration advancedConfiguration, string responseKey);

    /// <summary>
    /// Searches every point of the scan, with no filter and no response key. Points are compared by
    /// squared angle offset, which orders them without needing a square root. For example, a point
    /// at az 0.10, el 0.02 against az 0.13, el 0.06 gives 0.0009 + 0.0016 = 0.0025.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public double GetDistanceFromScan(Guid projectId, Guid scanWorldId, Guid resultId, double az, double el)
    {
      RangeScanResult scanResult = GetResult<RangeScanResult>(projectId, scanWorldId, resultId);
      double distance = double.NaN;
      double nearest = double.MaxValue;
      foreach (IDecompressedLine line in GetUnfilteredLines(scanResult, null, null))
      {
        for (int i = 0; i < line.NumElevations; i++)
        {
          double offset = Math.Pow(line.Az[i] - az, 2) + Math.Pow(line.El[i] - el, 2);
          // Points with intensity -1 or below are skipped, and on equal offsets the first point
          // found wins.
          if (line.Intensity[i] > -1f && offset < nearest)
          {
            nearest = offset;
            distance = line.Range[i];
          }
        }
      }
      // NaN when no point passed the intensity check.
      return distance;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public BitmapImage GetPreview(IScanResult scanResult, int imageWidth, int imageHeight)
    {
      RangeScanResult result = GetResult<RangeScanResult>(scanResult.ProjectId, scanResult.SetupId, scanResult.Id);
      return DecodePreview(result.ProjectId, result.Preview, imageWidth, imageHeight);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public BitmapImage GetPreview(ITargetResult targetResult, Face face)
    {
      TargetScanResult result = GetResult<TargetScanResult>(targetResult.ProjectId, targetResult.SetupId, targetResult.Id);
      // The Face value, cast to int, indexes FacePreviews, and 0 by 0 decodes at the stored size.
      return DecodePreview(result.ProjectId, result.FacePreviews[(int)face], 0, 0);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public BitmapImage GetPreview(IImageResult imgResult, int index, int imageWidth, int imageHeight)
    {
      ImageScanResult result = GetResult<ImageScanResult>(imgResult.ProjectId, imgResult.SetupId, imgResult.Id);
      return DecodePreview(result.ProjectId, result.Images[index].Blob, imageWidth, imageHeight);
    }

    /// <summary>Gets the range scans of a scan world, targets left out.</summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public List<IScanResult> GetScanResults(Guid projectId, Guid scanWorldId)
    {
      // TargetScanResult is a RangeScanResult too, so it is filtered out after OfType.
      return ScanStore.GetResults(projectId, scanWorldId).OfType<RangeScanResult>().Where(r => !(r is TargetScanResult))
        .Select(r => (IScanResult)new ScanResultImpl(r)).ToList();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public List<ITargetResult> GetTargetResults(Guid projectId, Guid scanWorldId)
    {
      return GetTargetResults(projectId, scanWorldId, true);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public List<ITargetResult> GetTargetResults(Guid projectId, Guid scanWorldId, bool applyScaleFactor)
    {
      return ScanStore.GetResults(projectId, scanWorldId).OfType<TargetScanResult>()
        .Select(r => (ITargetResult)new TargetResultImpl(r, applyScaleFactor)).ToList();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public SortedList<int, ITargetData> GetTargetData(Guid projectId, Guid scanWorldId, Guid resultId, bool isFaceTwo, string responseKey)
    {
      return GetTargetData(projectId, scanWorldId, resultId, isFaceTwo, responseKey, true);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public SortedList<int, ITargetData> GetTargetData(Guid projectId, Guid scanWorldId, Guid resultId, bool isFaceTwo, string responseKey, bool applyScaleFactor)
    {
      TargetScanResult targetResult = GetResult<TargetScanResult>(projectId, scanWorldId, resultId);
      // A factor of 1.0 leaves the stored ranges unchanged.
      double scale = applyScaleFactor ? targetResult.ScaleFactor : 1.0;
      // Keys are 0, 1, 2... in the order points are read, taken from the current count, so they
      // stay dense and never repeat.
      SortedList<int, ITargetData> targetData = new SortedList<int, ITargetData>();
      foreach (IDecompressedLine line in GetUnfilteredLines(targetResult, responseKey, isFaceTwo ? Face.FaceII : Face.FaceI))
      {
        for (int i = 0; i < line.NumElevations; i++)
        {
          if (line.Intensity[i] > -1f)
          {
            targetData.Add(targetData.Count, new TargetDataImpl(line.Az[i], line.El[i], line.Range[i] * scale, line.Intensity[i]));
          }
        }
      }
      return targetData;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public List<IImageResult> GetImageResults(Guid projectId, Guid scanWorldId)
    {
      return ScanStore.GetResults(projectId, scanWorldId).OfType<ImageScanResult>()
        .Select(r => (IImageResult)new ImageResultImpl(r)).ToList();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public IEnumerable<IImageData> GetImageData(Guid projectId, Guid scanWorldId, Guid resultId)
    {
      // ToList reads all images now, so later enumeration does not query the store again.
      return GetResult<ImageScanResult>(projectId, scanWorldId, resultId).Images
        .Select(i => (IImageData)new ImageDataImpl(i)).ToList();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool CopyProject(Guid id, string exportPath, bool overwrite)
    {
      return ScanStore.CopyProject(id, exportPath, overwrite);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void DeleteProject(Guid id)
    {
      ScanStore.DeleteProject(id);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public List<IStation> GetStations(Guid projectId)
    {
      return ScanStore.GetProject(projectId).Stations.Select(s => (IStation)new StationImpl(s)).ToList();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public List<ITargetType> GetPredefinedTargetTypes(IScannerInfo scannerInfo)
    {
      return ScanStore.GetPredefinedTargetTypes(scannerInfo.InstrumentType).Select(t => (ITargetType)new TargetTypeImpl(t)).ToList();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private T GetResult<T>(Guid projectId, Guid scanWorldId, Guid resultId) where T : Result
    {
      // First throws InvalidOperationException when the result is missing or is of another type.
      return ScanStore.GetResults(projectId, scanWorldId).OfType<T>().First(r => r.Id == resultId);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private IEnumerable<IDecompressedLine> GetUnfilteredLines(RangeScanResult scanResult, string responseKey, Face? face)
    {
      // Every filter is switched off, so callers get the lines unfiltered and apply their own
      // intensity check.
      IFilterConfiguration noFilter = new FilterConfiguration(false, false, false, default(MixedPixelFilterSetting));
      return ScanStore.GetLines(scanResult, null, noFilter.GetTuple(), responseKey, true, true, null, face);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private BitmapImage DecodePreview(Guid projectId, BlobReference blob, int imageWidth, int imageHeight)
    {
      // The stream is disposed on leaving this block. OnLoad makes EndInit read it fully first, so
      // the image outlives it.
      using (Stream stream = ScanStore.GetBlobSliceStream(projectId, blob.BlobSliceId))
      {
        // Properties must be set between BeginInit and EndInit.
        BitmapImage image = new BitmapImage();
        image.BeginInit();
        image.CacheOption = BitmapCacheOption.OnLoad;
        image.StreamSource = stream;
        // 0 on one axis keeps the aspect ratio from the other; 0 on both keeps the stored size.
        image.DecodePixelWidth = imageWidth;
        image.DecodePixelHeight = imageHeight;
        image.EndInit();
        // Frozen so the image can be used from threads other than the one that created it.
        image.Freeze();
        return image;
      }
    }
  }
}
