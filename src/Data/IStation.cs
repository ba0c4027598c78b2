using System;

namespace Alrinor.Scanning.ScannerAPI.Data
{
  /// <summary>A station of a project: the point where the scanner stood.</summary>
  public interface IStation
  {
    /// <summary>
    /// Passed to GetScanWorlds together with the project's Id.
    /// </summary>
    Guid Id { get; }

    string Name { get; }
  }
}
