/*
 * A position given as latitude and longitude, both in degrees.
 */
namespace Alrinor.Scanning.ScannerAPI.Data
{
	public interface IGpsPosition
	{
		double LatitudeInDegree { get; }

		double LongitudeInDegree { get; }
	}
}
