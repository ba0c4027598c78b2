/*
 * Builds a ScanWorldImpl from a setup, its results and a report, then adds the setup's last GPS
 * position and thumbnail id for IScanWorldCyclone.
 */
using System;
using GpsPositions;
using Alrinor.Scanning.Data;
using Alrinor.Scanning.ScannerAPI.Data;

namespace ScanWorldWrappers
{
	internal class GeoScanWorld : ScanWorldImpl, IScanWorldCyclone
	{
		private IGpsPosition gpsPosition;

		private Guid thumbnailId;

		public IGpsPosition GpsPosition
		{
			get
			{
				return gpsPosition;
			}
			private set
			{
				gpsPosition = value;
			}
		}

		public Guid ThumbnailId
		{
			get
			{
				return thumbnailId;
			}
			private set
			{
				thumbnailId = value;
			}
		}

		public GeoScanWorld(Setup setup, Result[] results, string report)
			: base(setup, results, report)
		{
			// Without a last GPS position, GpsPosition stays null, so readers must check it.
			if (setup.LastGpsPosition != null)
			{
				// Only the degree values of latitude and longitude are passed on.
				GpsPosition = new GpsPositionAdapter(setup.LastGpsPosition.Latitude.Degree, setup.LastGpsPosition.Longitude.Degree);
			}
			ThumbnailId = setup.ThumbnailId;
		}
	}
}
