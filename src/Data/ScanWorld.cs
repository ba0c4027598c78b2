using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Alrinor.Scanning.Data;

namespace Alrinor.Scanning.ScannerAPI.Data
{
  /// <summary>A scan world (setup): what the scanner recorded at a station.</summary>
  internal class ScanWorldImpl : IScanWorld
  {
    private Guid id;
    private string name;
    private IScannerInfo scannerInfo;
    private List<IResultInfo> results;
    private string report;
    public Guid Id
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get { return id; }
      [MethodImpl(MethodImplOptions.NoInlining)] private set { id = value; }
    }

    public string Name
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get { return name; }
      [MethodImpl(MethodImplOptions.NoInlining)] private set { name = value; }
    }

    public IScannerInfo ScannerInfo
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get { return scannerInfo; }
      [MethodImpl(MethodImplOptions.NoInlining)] private set { scannerInfo = value; }
    }

    public List<IResultInfo> Results
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get { return results; }
      [MethodImpl(MethodImplOptions.NoInlining)] private set { results = value; }
    }

    public string Report
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get { return report; }
      [MethodImpl(MethodImplOptions.NoInlining)] private set { report = value; }
    }

    /// <summary>
    /// Scanner info comes from the setup, not from a live instrument. Every result is wrapped as a
    /// plain ResultInfoImpl, whatever its kind, into a new list in array order, so changing Results
    /// leaves the array untouched.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ScanWorldImpl(Setup setup, Result[] results, string report)
    {
      Id = setup.Id;
      Name = setup.Name;
      ScannerInfo = new ScannerInfoImpl(setup);
      Results = results.Select(r => (IResultInfo)new ResultInfoImpl(r)).ToList();
      Report = report;
    }
  }
}
