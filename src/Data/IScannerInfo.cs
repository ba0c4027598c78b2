namespace Alrinor.Scanning.ScannerAPI.Data
{
  /// <summary>General informations about a scanner instrument, i.e. serial number or IP address.</summary>
  public interface IScannerInfo
  {
    /// <summary>
    /// Selects the predefined target types in GetPredefinedTargetTypes.
    /// </summary>
    string InstrumentType { get; }

    string SerialNumber { get; }

    string Firmware { get; }

    string Address { get; }
  }
}
