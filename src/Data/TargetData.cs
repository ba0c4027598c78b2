using System.Runtime.CompilerServices;

namespace Alrinor.Scanning.ScannerAPI.Data
{
  /// <summary>A point of a target scan.</summary>
  internal class TargetDataImpl : ITargetData
  {
    private double az;
    private double el;
    private double range;
    private double intensity;
    public double Az
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get { return az; }
      [MethodImpl(MethodImplOptions.NoInlining)] private set { az = value; }
    }

    public double El
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get { return el; }
      [MethodImpl(MethodImplOptions.NoInlining)] private set { el = value; }
    }

    public double Range
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get { return range; }
      [MethodImpl(MethodImplOptions.NoInlining)] private set { range = value; }
    }

    public double Intensity
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get { return intensity; }
      [MethodImpl(MethodImplOptions.NoInlining)] private set { intensity = value; }
    }

    /// <summary>
    /// Stores the four values as given, with no range or unit check. The setters are private, so
    /// outside code cannot change the values after construction.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public TargetDataImpl(double az, double el, double range, double intensity)
    {
      Az = az;
      El = el;
      Range = range;
      Intensity = intensity;
    }
  }
}
