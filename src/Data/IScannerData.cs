using System;
using System.Collections.Generic;
using System.Windows.Media.Imaging;

namespace Alrinor.Scanning.ScannerAPI.Data
{
  /// <summary>Access to the data that a scanner recorded: projects, stations, scan worlds, results and scanned points.</summary>
  public interface IScannerData
  {
    /// <summary>Connects to the local data server's store of the given folder.</summary>
    /// <returns><c>true</c> when connected; otherwise, <c>false</c>.</returns>
    bool Connect(string basePath);

    /// <summary>
    /// Asks the connected scan store, so Connect or a remote connection must come first.
    /// </summary>
    string GetChallengeForAuthentication();

    /// <returns><c>false</c> when the local data server already runs.</returns>
    bool StartLocalDataServer();

    void StopLocalDataServer();

    /// <summary>Gets the range of the scanned point nearest to the given direction, or NaN when there is none.</summary>
    double GetDistanceFromScan(Guid projectId, Guid scanWorldId, Guid resultId, double az, double el);

    /// <summary>
    /// A size of 0 on one axis keeps the aspect ratio; 0 on both keeps the stored size.
    /// </summary>
    BitmapImage GetPreview(IScanResult scanResult, int imageWidth, int imageHeight);

    /// <summary>
    /// The face value picks the face's preview by number.
    /// </summary>
    BitmapImage GetPreview(ITargetResult targetResult, Face face);

    /// <summary>
    /// index is a position in the result's image list, not IImageData.Index.
    /// </summary>
    BitmapImage GetPreview(IImageResult imgResult, int index, int imageWidth, int imageHeight);

    List<IScanResult> GetScanResults(Guid projectId, Guid scanWorldId);

    /// <summary>Gets the target results, their positions scaled by their scale factors.</summary>
    List<ITargetResult> GetTargetResults(Guid projectId, Guid scanWorldId);

    /// <summary>
    /// With applyScaleFactor false, positions stay as stored.
    /// </summary>
    List<ITargetResult> GetTargetResults(Guid projectId, Guid scanWorldId, bool applyScaleFactor);

    /// <summary>Gets the valid points of a target scan's face, keyed 0, 1, 2..., their ranges scaled by its scale factor.</summary>
    SortedList<int, ITargetData> GetTargetData(Guid projectId, Guid scanWorldId, Guid resultId, bool isFaceTwo, string responseKey);

    /// <summary>
    /// With applyScaleFactor false, ranges stay as stored.
    /// </summary>
    SortedList<int, ITargetData> GetTargetData(Guid projectId, Guid scanWorldId, Guid resultId, bool isFaceTwo, string responseKey, bool applyScaleFactor);

    List<IImageResult> GetImageResults(Guid projectId, Guid scanWorldId);

    IEnumerable<IImageData> GetImageData(Guid projectId, Guid scanWorldId, Guid resultId);

    List<IProject> GetProjects();

    /// <summary>Copies a project into the local store of the export folder.</summary>
    /// <returns><c>false</c> when that store has the project already and <paramref name="overwrite"/> is <c>false</c>.</returns>
    bool CopyProject(Guid id, string exportPath, bool overwrite);

    /// <summary>
    /// Deletes the project from the connected scan store.
    /// </summary>
    void DeleteProject(Guid id);

    List<IStation> GetStations(Guid projectId);

    List<IScanWorld> GetScanWorlds(Guid projectId, Guid stationId);

    IEnumerable<IScanLine> GetScanData(Guid projectId, Guid scanWorldId, Guid resultId, IAdvancedConfiguration advancedConfiguration, string responseKey);

    List<ITargetType> GetPredefinedTargetTypes(IScannerInfo scannerInfo);
  }
}
