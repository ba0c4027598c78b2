using System;
using System.Runtime.CompilerServices;

namespace Alrinor.Scanning.ScannerAPI.Control
{
  /// <summary>The ScannerAPI tries to shut down.</summary>
  public class ShuttingDownException : Exception
  {
    /// <summary>Initializes a new instance of the <see cref="ShuttingDownException"/> class.</summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ShuttingDownException()
    {
    }
  }
}
