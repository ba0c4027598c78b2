using System.Runtime.CompilerServices;
using Alrinor.Scanning.Data;

namespace Alrinor.Scanning.ScannerAPI.Data
{
  /// <summary>The result of a range scan.</summary>
  internal class ScanResultImpl : ResultInfoImpl, IScanResult
  {
    private int numScannedLines;
    public int NumScannedLines
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get { return numScannedLines; }
      [MethodImpl(MethodImplOptions.NoInlining)] private set { numScannedLines = value; }
    }

    /// <summary>
    /// NumScannedLines is copied from the stored result when built and does not follow later
    /// changes.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ScanResultImpl(RangeScanResult scanResult)
      : base(scanResult)
    {
      NumScannedLines = scanResult.NumScannedLines;
    }
  }
}
