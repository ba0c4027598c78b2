/*
 * Copies the five fields of a Bundle into an object that implements the scanner API's IBundle.
 * Each property has a private setter and is assigned once, in the constructor, so the object is a
 * fixed snapshot.
 */
using System;
using Alrinor.Scanning.Data;

namespace BundleWrappers
{
	internal class BundleSnapshot : Alrinor.Scanning.ScannerAPI.Data.IBundle
	{
		private Guid id;

		private Guid projectId;

		private string name;

		private DateTime created;

		private Guid thumbnailId;

		public Guid Id
		{
			get
			{
				return id;
			}
			private set
			{
				id = value;
			}
		}

		public Guid ProjectId
		{
			get
			{
				return projectId;
			}
			private set
			{
				projectId = value;
			}
		}

		public string Name
		{
			get
			{
				return name;
			}
			private set
			{
				name = value;
			}
		}

		public DateTime Created
		{
			get
			{
				return created;
			}
			private set
			{
				created = value;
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

		/// <summary>
		/// Values are read once here, so later changes to the source bundle do not show through
		/// this object.
		/// </summary>
		public BundleSnapshot(Bundle bundle)
		{
			Id = bundle.Id;
			ProjectId = bundle.ProjectId;
			Name = bundle.Name;
			Created = bundle.Created;
			ThumbnailId = bundle.ThumbnailId;
		}
	}
}
