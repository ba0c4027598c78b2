using System.Linq;
using System.Runtime.CompilerServices;
using Alrinor.Scanning.Control;
using Alrinor.Scanning.Data;
using Alrinor.Scanning.ScannerAPI.Data;

namespace Alrinor.Scanning.ScannerAPI.Control
{
  /// <summary>Connects to a scanner on the network and hands on its data.</summary>
  public abstract class ScannerControl
  {
    private string address;
    private string serialNumber;
    private IScannerInfo scannerInfo;
    /// <summary>Gets the address of the connected scanner.</summary>
    public string Address
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get { return address; }
      [MethodImpl(MethodImplOptions.NoInlining)] private set { address = value; }
    }

    /// <summary>Gets the serial number of the connected scanner.</summary>
    public string SerialNumber
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get { return serialNumber; }
      [MethodImpl(MethodImplOptions.NoInlining)] private set { serialNumber = value; }
    }

    /// <summary>Gets general informations about the connected scanner.</summary>
    public IScannerInfo ScannerInfo
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get { return scannerInfo; }
      [MethodImpl(MethodImplOptions.NoInlining)] private set { scannerInfo = value; }
    }

    /// <summary>Connects to the scanner at the given address.</summary>
    /// <returns>The data of the scanner, connected.</returns>
    /// <exception cref="System.ServiceModel.EndpointNotFoundException">No scanner answers at the address.</exception>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public IScannerData Connect(string address)
    {
      // Connects to the instrument first, so if no scanner answers it throws before Address,
      // SerialNumber or ScannerInfo change.
      Instrument instrument = Instrument.Connect(address);
      // Set before CreateScannerDataAndConnectRemote, because derived classes connect their data
      // to Address.
      Address = address;
      SerialNumber = instrument.SystemInfo.SerialNr;
      ScannerInfo = new ScannerInfoImpl(instrument.SystemInfo, address);
      return CreateScannerDataAndConnectRemote();
    }

    /// <summary>Creates the data of this product and connects it to the scanner at <see cref="Address"/>.</summary>
    protected abstract IScannerData CreateScannerDataAndConnectRemote();

    /// <summary>Creates a project of the given name in the scanner's data, unless it has one.</summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void InitProject(string projectName, IScannerData scannerData)
    {
      // Data of another IScannerData implementation has no scan store, so nothing is created for
      // it.
      ScannerData data = scannerData as ScannerData;
      if (data == null)
      {
        return;
      }
      InitProject(data.ScanStore, projectName, "ScannerAPI");
    }

    /// <summary>
    /// Project names compare with ordinal, case-sensitive equality, so "Scan" and "scan" are two
    /// projects. Each project is fetched by its Id to read the name, which costs one store call per
    /// project.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected void InitProject(IScanStore scanStore, string projectName, string creator)
    {
      if (scanStore.GetProjects().Any(p => scanStore.GetProject(p.Id).Name == projectName))
      {
        return;
      }
      scanStore.CreateProject(projectName, creator);
    }
  }
}
