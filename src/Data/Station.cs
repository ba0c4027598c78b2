using System;
using System.Runtime.CompilerServices;
using Alrinor.Scanning.Data;

namespace Alrinor.Scanning.ScannerAPI.Data
{
  /// <summary>A station of a project: the point where the scanner stood.</summary>
  internal class StationImpl : IStation
  {
    private Guid id;
    private string name;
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

    /// <summary>
    /// Copies only the station point's id and name. A station without a station point throws
    /// NullReferenceException here.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public StationImpl(Station station)
    {
      Id = station.StationPoint.Id;
      Name = station.StationPoint.Name;
    }
  }
}
