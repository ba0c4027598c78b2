using System;

namespace Alrinor.Scanning.ScannerAPI.Data
{
  /// <summary>Information about a scanning result.</summary>
  public interface IResultInfo
  {
    /// <summary>
    /// Together with ProjectId and SetupId, it locates the result in the store.
    /// </summary>
    Guid Id { get; }

    Guid ProjectId { get; }

    Guid SetupId { get; }

    string Address { get; }
  }
}
