namespace Alrinor.Scanning.ScannerAPI.Data
{
  /// <summary>The result of a target scan.</summary>
  public interface ITargetResult : IResultInfo
  {
    string Name { get; }

    /// <summary>
    /// Scaled or not as requested of GetTargetResults; scaled by default.
    /// </summary>
    IVector3D Position { get; }
  }
}
