using System.Runtime.CompilerServices;
using Alrinor.Scanning.Data;

namespace Alrinor.Scanning.ScannerAPI.Data
{
  /// <summary>A type of target that a scanner knows.</summary>
  internal class TargetTypeImpl : ITargetType
  {
    private string name;
    public string Name
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get { return name; }
      [MethodImpl(MethodImplOptions.NoInlining)] private set { name = value; }
    }

    /// <summary>
    /// Only the name is taken from the target type.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public TargetTypeImpl(TargetType targetType)
    {
      Name = targetType.Name;
    }
  }
}
