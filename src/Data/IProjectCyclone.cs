/*
 * Extends IProject with the identifier of the project's thumbnail.
 */
using System;

namespace Alrinor.Scanning.ScannerAPI.Data
{
	public interface IProjectCyclone : IProject
	{
		Guid ThumbnailId { get; }
	}
}
