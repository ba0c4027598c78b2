using System.Runtime.CompilerServices;
using Alrinor.Scanning.Control;
using Alrinor.Scanning.Data;

namespace Alrinor.Scanning.ScannerAPI.Data
{
  /// <summary>General informations about a scanner instrument, i.e. serial number or IP address.</summary>
  internal class ScannerInfoImpl : IScannerInfo
  {
    private string instrumentType;
    private string serialNumber;
    private string firmware;
    private string address;
    /// <summary>
    /// Setters are public, so values copied in by a constructor can be overwritten afterwards.
    /// </summary>
    public string InstrumentType
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get { return instrumentType; }
      [MethodImpl(MethodImplOptions.NoInlining)] set { instrumentType = value; }
    }

    public string SerialNumber
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get { return serialNumber; }
      [MethodImpl(MethodImplOptions.NoInlining)] set { serialNumber = value; }
    }

    public string Firmware
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get { return firmware; }
      [MethodImpl(MethodImplOptions.NoInlining)] set { firmware = value; }
    }

    public string Address
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get { return address; }
      [MethodImpl(MethodImplOptions.NoInlining)] set { address = value; }
    }

    /// <summary>
    /// The address comes from the caller, not from systemInfo.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal ScannerInfoImpl(SystemInfo systemInfo, string address)
    {
      InstrumentType = systemInfo.InstrumentType;
      SerialNumber = systemInfo.SerialNr;
      Firmware = systemInfo.FirmwareNr;
      Address = address;
    }

    /// <summary>
    /// This overload never sets Address, so it stays null; only the SystemInfo overload records
    /// one. The serial number and firmware come from differently named setup members but fill the
    /// same properties.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal ScannerInfoImpl(Setup setup)
    {
      InstrumentType = setup.InstrumentType;
      SerialNumber = setup.InstrumentSerialNr;
      Firmware = setup.InstrumentFirmware;
    }
  }
}
