/*
 * Extends ProjectImpl with the Project's thumbnail id to satisfy IProjectCyclone. The base
 * constructor runs first with both inputs; the id is then copied and not set again.
 */
using System;
using Alrinor.Scanning.Data;
using Alrinor.Scanning.ScannerAPI.Data;

namespace ProjectWrappers
{
	internal class ProjectWithThumbnail : ProjectImpl, IProjectCyclone
	{
		private Guid thumbnailId;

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

		public ProjectWithThumbnail(ProjectInfo projectInfo, Project project)
			: base(projectInfo, project)
		{
			ThumbnailId = project.ThumbnailId;
		}
	}
}
