/*
 * Adapts a NameValueCollection to IUntypedLookup. Lookups return the collection's Get result,
 * which joins several values for one key with commas and gives null when the key is absent.
 */
using System.Collections.Specialized;

namespace Calrevel.Utilities.UntypedLookup
{
    public class NameValueCollectionUntypedLookup : IUntypedLookup
    {

        private readonly NameValueCollection _nameValueCollection;

        public NameValueCollectionUntypedLookup(NameValueCollection nameValueCollection)
        {
            _nameValueCollection = nameValueCollection;
        }

        public object LookupValue(string key)
        {
            return _nameValueCollection.Get(key);
        }
    }
}
