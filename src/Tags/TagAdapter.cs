/*
 * Copies a Tag's identity, text, position, file and blob details into an ITag, turning the nested
 * position into a wrapper and the blob into a plain id.
 */
using Alrinor.Scanning;
using Alrinor.Scanning.ScannerAPI.Data;
using Alrinor.Scanning.Data;
using System;
using System.IO;
using Positions;

namespace Tags
{
    class TagAdapter : ITag
    {
        /// <summary>
        /// Holds the tag given to the constructor alongside the copied values.
        /// </summary>
        private readonly Tag sourceTag;

        public TagAdapter(Tag tag)
        {
            sourceTag = tag;
            Id = tag.Id;
            Created = tag.Created;
            ProjectId = tag.ProjectId;
            SetupId = tag.SetupId;
            Name = tag.Name;
            Description = tag.Description;

            // A missing position stays null rather than being wrapped.
            Position = tag.Position == null ? null : new Vector3DAdapter(tag.Position);

            MimeType = tag.MimeType;
            // Keeps only the last path segment, dropping any directory part of the stored
            // filename.
            FileName = Path.GetFileName(tag.Filename);
            // Without a blob, BlobId is Guid.Empty.
            BlobId = tag.Blob == null ? Guid.Empty : tag.Blob.BlobSliceId;
            ThumbnailId = tag.ThumbnailId;
        }

        public Guid Id { get; private set; }

        public DateTime Created { get; private set; }

        public Guid ProjectId { get; private set; }

        public Guid SetupId { get; private set; }

        public string Name { get; private set; }

        public string Description { get; private set; }

        public IVector3D Position { get; private set; }

        public string MimeType { get; private set; }

        public string FileName { get; private set; }

        public Guid BlobId { get; private set; }

        public Guid ThumbnailId { get; private set; }
    }
}
