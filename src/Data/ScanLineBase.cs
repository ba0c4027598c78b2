using System;
using System.Runtime.CompilerServices;
using Alrinor.Scanning.Measurement;

namespace Alrinor.Scanning.ScannerAPI.Data
{
  /// <summary>
  /// A line of scanned points in polar coordinates (radians, meters), their Cartesian coordinates and,
  /// when the points are colored, their colors.
  /// </summary>
  public abstract class ScanLineBase : IScanLine
  {
    private int numPoints;
    private int lineIndex;
    private float[] az;
    private float[] el;
    private float[] range;
    private float[] intensity;
    /// <summary>
    /// Null unless a P20 line set them; when set, there is one flag per point.
    /// </summary>
    private bool[] mixedPixel;
    private bool[] saturatedPixel;
    private double[] x;
    private double[] y;
    private double[] z;
    private bool hasColors;
    private byte[] red;
    private byte[] green;
    private byte[] blue;
    public int NumPoints
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get { return numPoints; }
      [MethodImpl(MethodImplOptions.NoInlining)] protected set { numPoints = value; }
    }

    public int LineIndex
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get { return lineIndex; }
      [MethodImpl(MethodImplOptions.NoInlining)] protected set { lineIndex = value; }
    }

    public float[] Az
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get { return az; }
      [MethodImpl(MethodImplOptions.NoInlining)] protected set { az = value; }
    }

    public float[] El
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get { return el; }
      [MethodImpl(MethodImplOptions.NoInlining)] protected set { el = value; }
    }

    public float[] Range
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get { return range; }
      [MethodImpl(MethodImplOptions.NoInlining)] protected set { range = value; }
    }

    public float[] Intensity
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get { return intensity; }
      [MethodImpl(MethodImplOptions.NoInlining)] protected set { intensity = value; }
    }

    /// <summary>Gets the flags of the points that lie on the boundary between objects, or null.</summary>
    public bool[] MixedPixel
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get { return mixedPixel; }
      [MethodImpl(MethodImplOptions.NoInlining)] protected set { mixedPixel = value; }
    }

    /// <summary>Gets the flags of the points with too high intensity, or null.</summary>
    public bool[] SaturatedPixel
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get { return saturatedPixel; }
      [MethodImpl(MethodImplOptions.NoInlining)] protected set { saturatedPixel = value; }
    }

    /// <summary>
    /// X, Y and Z are filled together on the first read of any of them.
    /// </summary>
    public double[] X
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get { ComputeCartesianCoordinates(); return x; }
    }

    public double[] Y
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get { ComputeCartesianCoordinates(); return y; }
    }

    public double[] Z
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get { ComputeCartesianCoordinates(); return z; }
    }

    /// <summary>
    /// HasColors and the color arrays are set by callers, and nothing here keeps them in step.
    /// </summary>
    public bool HasColors
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get { return hasColors; }
      [MethodImpl(MethodImplOptions.NoInlining)] set { hasColors = value; }
    }

    public byte[] Red
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get { return red; }
      [MethodImpl(MethodImplOptions.NoInlining)] set { red = value; }
    }

    public byte[] Green
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get { return green; }
      [MethodImpl(MethodImplOptions.NoInlining)] set { green = value; }
    }

    public byte[] Blue
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get { return blue; }
      [MethodImpl(MethodImplOptions.NoInlining)] set { blue = value; }
    }

    /// <summary>Takes the mixed and saturated pixel flags of a P20 line; nothing for another line.</summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected void SetP20Data(IP20DecompressedLine decompressedLine)
    {
      if (decompressedLine == null)
      {
        return;
      }
      MixedPixel = decompressedLine.MixedPixel;
      SaturatedPixel = decompressedLine.SaturatedPixel;
    }

    /// <summary>
    /// Runs only once, since a non-null x means y and z are filled too. NumPoints, Az, El and Range
    /// must be set before the first read; later changes to them do not reach X, Y and Z.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ComputeCartesianCoordinates()
    {
      if (x != null)
      {
        return;
      }
      x = new double[NumPoints];
      y = new double[NumPoints];
      z = new double[NumPoints];
      for (int i = 0; i < NumPoints; i++)
      {
        // El is measured up from the horizontal plane, and Az from the X axis toward Y. For
        // example, range 10, El 0, Az pi/2 gives x 0, y 10, z 0, while El pi/2 gives z 10.
        double horizontal = Range[i] * Math.Cos(El[i]);
        x[i] = horizontal * Math.Cos(Az[i]);
        y[i] = horizontal * Math.Sin(Az[i]);
        z[i] = Range[i] * Math.Sin(El[i]);
      }
    }
  }
}
