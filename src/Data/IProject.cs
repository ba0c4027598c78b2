using System;

namespace Alrinor.Scanning.ScannerAPI.Data
{
  /// <summary>A project: the logical group of all scanned data and its results.</summary>
  public interface IProject
  {
    string Description { get; }

    string Creator { get; }

    DateTime CreationDate { get; }

    int NumberOfStations { get; }

    string Name { get; }

    /// <summary>
    /// Key taken by CopyProject, DeleteProject, GetStations and the other project lookups.
    /// </summary>
    Guid Id { get; }

    long Size { get; }
  }
}
