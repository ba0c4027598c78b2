/*
 * Extends IScanWorld with a GPS position and a thumbnail identifier.
 */
using System;

namespace Alrinor.Scanning.ScannerAPI.Data
{
	public interface IScanWorldCyclone : IScanWorld
	{
		IGpsPosition GpsPosition { get; }

		Guid ThumbnailId { get; }
	}
}
