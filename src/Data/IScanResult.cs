namespace Alrinor.Scanning.ScannerAPI.Data
{
  /// <summary>The result of a range scan.</summary>
  public interface IScanResult : IResultInfo
  {
    /// <summary>
    /// GetScanResults leaves target scans out, although they are range scans too.
    /// </summary>
    int NumScannedLines { get; }
  }
}
