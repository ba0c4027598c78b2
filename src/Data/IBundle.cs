/*
 * A bundle's identity, owning project, name, creation time and thumbnail id.
 */
using System;

namespace Alrinor.Scanning.ScannerAPI.Data
{
	public interface IBundle
	{
		Guid Id { get; }

		Guid ProjectId { get; }

		string Name { get; }

		DateTime Created { get; }

		Guid ThumbnailId { get; }
	}
}
