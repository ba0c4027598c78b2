/*
 * A three-component vector of doubles, used for tag positions.
 */
namespace Alrinor.Scanning.ScannerAPI.Data
{
	public interface IVector3D
	{
		double X { get; }

		double Y { get; }

		double Z { get; }
	}
}
