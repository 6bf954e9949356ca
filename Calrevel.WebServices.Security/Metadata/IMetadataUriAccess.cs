/*
 * Two path-and-verb predicates, implemented by MetadataUriAccess against the registered metadata
 * URI list.
 */
namespace Calrevel.WebServices.Security.Metadata
{
    public interface IMetadataUriAccess
    {
        bool IsUriAccessible(string requestedUrlFilePart, string requestVerb);
        bool IsMetadataUri(string requestedUrlFilePart, string requestVerb);
    }
}
