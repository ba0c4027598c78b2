/*
 * Holds a latitude and longitude in degrees behind IGpsPosition; the constructor takes latitude
 * first, then longitude.
 */
using Alrinor.Scanning;
using Alrinor.Scanning.ScannerAPI.Data;

namespace GpsPositions
{
    class GpsPositionAdapter : IGpsPosition
    {
        public GpsPositionAdapter(double latitude, double longitude)
        {
            LongitudeInDegree = longitude;
            LatitudeInDegree = latitude;
        }

        public double LatitudeInDegree { get; private set; }

        public double LongitudeInDegree { get; private set; }
    }
}
