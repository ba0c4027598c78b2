/*
 * Copies a Link's two setup ids, creation time, bundle id and type into an ILink whose properties
 * are read-only from outside.
 */
using System;
using Alrinor.Scanning;
using Alrinor.Scanning.ScannerAPI.Data;
using Alrinor.Scanning.Data;

namespace Links
{
    class LinkAdapter : ILink
    {
        public LinkAdapter(Link link)
        {
            FromSetupId = link.FromSetupId;
            ToSetupId = link.ToSetupId;
            Created = link.Created;
            BundleId = link.BundleId;
            // The cast converts by numeric value, so both enums must number their members alike.
            Type = (LinkType)link.Type;
        }

        public Guid FromSetupId { get; private set; }

        public Guid ToSetupId { get; private set; }

        public DateTime Created { get; private set; }

        public Guid BundleId { get; private set; }

        public LinkType Type { get; private set; }
    }
}
