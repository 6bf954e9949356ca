/*
 * Checks a request path and verb against the metadata URI list held by the MetadataUriManager
 * singleton, both to flag metadata requests and to block them when publishing is off. Both methods
 * trim trailing slashes from the path and keep only entries whose Verb equals the request verb,
 * ignoring case. They then test whether the path ends with each entry's RelativeUrl, also ignoring
 * case.
 */
using System;
using System.Linq;
using Calrevel.WebServices.Security.Configuration;

namespace Calrevel.WebServices.Security.Metadata
{
    public class MetadataUriAccess : IMetadataUriAccess
    {
        private readonly ISecuritySettings _securitySettings;

        public MetadataUriAccess(ISecuritySettings securitySettings)
        {
            _securitySettings = securitySettings;
        }

        public bool IsUriAccessible(string requestedUrlFilePart, string requestVerb)
        {
            // With publishing enabled, every URI is let through, metadata or not.
            if (_securitySettings.PublishServiceMetadata)
                return true;

            // A missing path or blank verb never counts as metadata, so it stays accessible.
            if (requestedUrlFilePart == null || String.IsNullOrWhiteSpace(requestVerb))
                return true;

            var requestUri = requestedUrlFilePart.TrimEnd('/');

            // Example: "/svc/mex/" becomes "/svc/mex"; a GET entry with RelativeUrl "/mex"
            // matches, so a GET is denied.
            return MetadataUriManager.Instance.MetaDataUris
                .Where(metadataUri => requestVerb.Equals(metadataUri.Verb, StringComparison.OrdinalIgnoreCase))
                .All(metadataUri => !(requestUri.EndsWith(metadataUri.RelativeUrl, StringComparison.OrdinalIgnoreCase)));
        }

        /// <summary>
        /// Ignores the publish flag; with publishing off, it always returns the opposite of
        /// IsUriAccessible for the same inputs.
        /// </summary>
        public bool IsMetadataUri(string requestedUrlFilePart, string requestVerb)
        {
            if (requestedUrlFilePart == null || String.IsNullOrWhiteSpace(requestVerb))
                return false;

            var requestUri = requestedUrlFilePart.TrimEnd('/');

            return MetadataUriManager.Instance.MetaDataUris
                .Where(metadataUri => requestVerb.Equals(metadataUri.Verb, StringComparison.OrdinalIgnoreCase))
                .Any(metadataUri => requestUri.EndsWith(metadataUri.RelativeUrl, StringComparison.OrdinalIgnoreCase));
        }
    }
}
