/*
 * A tag placed in a project setup at a 3D position, with name, description, and an attached file
 * stored as a blob with MIME type and thumbnail.
 */
using System;

namespace Alrinor.Scanning.ScannerAPI.Data
{
	public interface ITag
	{
		Guid Id { get; }

		DateTime Created { get; }

		Guid ProjectId { get; }

		Guid SetupId { get; }

		string Name { get; }

		string Description { get; }

		IVector3D Position { get; }

		string MimeType { get; }

		string FileName { get; }

		Guid BlobId { get; }

		Guid ThumbnailId { get; }
	}
}
