namespace Alrinor.Scanning.ScannerAPI.Data
{
  /// <summary>A line of scanned points.</summary>
  public interface IScanLine
  {
    int NumPoints { get; }

    int LineIndex { get; }

    float[] Az { get; }

    float[] El { get; }

    float[] Range { get; }

    float[] Intensity { get; }

    /// <summary>
    /// Computed from Az, El and Range on first read in ScanLineBase, then kept.
    /// </summary>
    double[] X { get; }

    double[] Y { get; }

    double[] Z { get; }

    bool HasColors { get; }

    byte[] Red { get; }

    byte[] Green { get; }

    byte[] Blue { get; }
  }
}
