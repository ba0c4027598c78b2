using System;
using System.Runtime.CompilerServices;
using Alrinor.Scanning.ScannerAPI.Data;

namespace Alrinor.Scanning.Data
{
  /// <summary>Information about a scanning result.</summary>
  internal class ResultInfoImpl : IResultInfo
  {
    private Guid id;
    private Guid projectId;
    private Guid setupId;
    private string address;

    /// <summary>Gets the id of this ResultInfo.</summary>
    public Guid Id
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get { return id; }
      [MethodImpl(MethodImplOptions.NoInlining)] private set { id = value; }
    }

    /// <summary>Gets the id of the project this result belongs to.</summary>
    public Guid ProjectId
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get { return projectId; }
      [MethodImpl(MethodImplOptions.NoInlining)] private set { projectId = value; }
    }

    /// <summary>Gets the id of the setup this result belongs to.</summary>
    public Guid SetupId
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get { return setupId; }
      [MethodImpl(MethodImplOptions.NoInlining)] private set { setupId = value; }
    }

    /// <summary>Gets the address of the result.</summary>
    /// <value>The address.</value>
    public string Address
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get { return address; }
      [MethodImpl(MethodImplOptions.NoInlining)] private set { address = value; }
    }

    /// <summary>
    /// Every setter is private, so this constructor is the only writer and the values are fixed
    /// once the instance is built. A null resultInfo throws NullReferenceException.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ResultInfoImpl(ResultInfo resultInfo)
    {
      Id = resultInfo.Id;
      ProjectId = resultInfo.ProjectId;
      SetupId = resultInfo.SetupId;
      // The address is copied as the source holds it, so it is null when the source's is null.
      Address = resultInfo.Address;
    }
  }
}
