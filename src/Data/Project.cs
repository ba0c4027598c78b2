using System;
using System.Linq;
using System.Runtime.CompilerServices;
using Alrinor.Scanning.Data;

namespace Alrinor.Scanning.ScannerAPI.Data
{
  /// <summary>
  /// General purpose object, providing logically grouping for scanned data and its results
  /// All done scanning-work can be accessed via a project.
  /// </summary>
  internal class ProjectImpl : IProject
  {
    private string description;
    private string creator;
    private DateTime creationDate;
    private int numberOfStations;
    private string name;
    private Guid id;
    private long size;
    public string Description
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get { return description; }
      [MethodImpl(MethodImplOptions.NoInlining)] set { description = value; }
    }

    public string Creator
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get { return creator; }
      [MethodImpl(MethodImplOptions.NoInlining)] set { creator = value; }
    }

    public DateTime CreationDate
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get { return creationDate; }
      [MethodImpl(MethodImplOptions.NoInlining)] set { creationDate = value; }
    }

    public int NumberOfStations
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get { return numberOfStations; }
      [MethodImpl(MethodImplOptions.NoInlining)] set { numberOfStations = value; }
    }

    public string Name
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get { return name; }
      [MethodImpl(MethodImplOptions.NoInlining)] set { name = value; }
    }

    public Guid Id
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get { return id; }
      [MethodImpl(MethodImplOptions.NoInlining)] set { id = value; }
    }

    public long Size
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get { return size; }
      [MethodImpl(MethodImplOptions.NoInlining)] set { size = value; }
    }

    /// <summary>
    /// Builds a snapshot from two sources: Size comes from projectInfo, every other value from
    /// project. Later changes to either source are not reflected here. A null argument throws
    /// NullReferenceException at its first use.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ProjectImpl(ProjectInfo projectInfo, Project project)
    {
      Description = project.Description;
      Creator = project.Creator;
      CreationDate = project.Date;
      // Count() walks the whole Stations sequence once at construction and throws
      // ArgumentNullException if Stations is null. The stored number does not follow later
      // additions or removals.
      NumberOfStations = project.Stations.Count();
      Name = project.Name;
      Id = project.Id;
      Size = projectInfo.Size;
    }
  }
}
