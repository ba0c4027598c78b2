using System;
using System.Collections.Generic;

namespace Alrinor.Scanning.ScannerAPI.Data
{
  /// <summary>A scan world (setup): what the scanner recorded at a station.</summary>
  public interface IScanWorld
  {
    Guid Id { get; }

    string Name { get; }

    IScannerInfo ScannerInfo { get; }

    /// <summary>
    /// Holds every result of the scan world, whatever its kind.
    /// </summary>
    List<IResultInfo> Results { get; }

    string Report { get; }
  }
}
