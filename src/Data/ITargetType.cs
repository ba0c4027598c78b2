namespace Alrinor.Scanning.ScannerAPI.Data
{
  /// <summary>A type of target that a scanner knows.</summary>
  public interface ITargetType
  {
    /// <summary>
    /// Listed per instrument type by GetPredefinedTargetTypes.
    /// </summary>
    string Name { get; }
  }
}
