/*
 * Builds one fixed list of verb and relative-URL pairs, once, in a private constructor, and shares
 * it through Instance.MetaDataUris. Each MetadataUri pairs an HTTP verb with a suffix such as
 * ?wsdl or /mex.
 */
using System.Collections.Generic;

namespace Calrevel.WebServices.Security.Metadata
{
    /// <summary>
    /// The URLs, relative to a service's address, at which a WCF service publishes its metadata.
    /// </summary>
    public class MetadataUriManager
    {
        /// <summary>
        /// The constructor is private, so this is the only instance, and every caller reads the
        /// same six entries.
        /// </summary>
        public static readonly MetadataUriManager Instance = new MetadataUriManager();

        private MetadataUriManager()
        {
            MetaDataUris = new List<MetadataUri>
            {
                new MetadataUri("GET", "?wsdl"),
                new MetadataUri("GET", "?singleWsdl"),
                new MetadataUri("POST", "/mex"),
                new MetadataUri("GET", "/help"),
                new MetadataUri("GET", "/js"),
                new MetadataUri("GET", "/jsdebug")
            };
        }

        public IEnumerable<MetadataUri> MetaDataUris { get; private set; }
    }

    /// <summary>
    /// Both values are set once by the constructor and have private setters, so an entry cannot
    /// change after it is built.
    /// </summary>
    public class MetadataUri
    {
        public MetadataUri(string verb, string relativeUrl)
        {
            Verb = verb;
            RelativeUrl = relativeUrl;
        }

        public string Verb { get; private set; }

        public string RelativeUrl { get; private set; }
    }
}
