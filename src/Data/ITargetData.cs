namespace Alrinor.Scanning.ScannerAPI.Data
{
  /// <summary>A point of a target scan.</summary>
  public interface ITargetData
  {
    double Az { get; }

    double El { get; }

    /// <summary>
    /// Multiplied by the target scan's scale factor unless the caller opts out.
    /// </summary>
    double Range { get; }

    double Intensity { get; }
  }
}
