using System.Runtime.CompilerServices;
using Alrinor.Scanning.Data;
using Positions;

namespace Alrinor.Scanning.ScannerAPI.Data
{
  /// <summary>The result of a target scan.</summary>
  internal class TargetResultImpl : ResultInfoImpl, ITargetResult
  {
    private string name;
    private IVector3D position;
    public string Name
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get { return name; }
      [MethodImpl(MethodImplOptions.NoInlining)] private set { name = value; }
    }

    public IVector3D Position
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get { return position; }
      [MethodImpl(MethodImplOptions.NoInlining)] private set { position = value; }
    }

    /// <param name="targetResult">The target scan.</param>
    /// <param name="applyScaleFactor">Determines whether the position is scaled by the scale factor of the target scan.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public TargetResultImpl(TargetScanResult targetResult, bool applyScaleFactor)
      : base(targetResult)
    {
      Name = targetResult.Name;
      Vector vector = targetResult.Position;
      // Without scaling the factor is 1.0 and the position is kept as is. For example, position
      // (2, 4, 6) with scale factor 0.5 gives (1, 2, 3).
      double scale = applyScaleFactor ? targetResult.ScaleFactor : 1.0;
      // A new Vector is built, so the target scan's own position is never changed by the scaling.
      Position = new Vector3DAdapter(new Vector { X = vector.X * scale, Y = vector.Y * scale, Z = vector.Z * scale });
    }
  }
}
