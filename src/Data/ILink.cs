/*
 * A typed link from one setup to another, with its bundle and creation time.
 */
using System;

namespace Alrinor.Scanning.ScannerAPI.Data
{
	public interface ILink
	{
		Guid FromSetupId { get; }

		Guid ToSetupId { get; }

		DateTime Created { get; }

		Guid BundleId { get; }

		LinkType Type { get; }
	}
}
