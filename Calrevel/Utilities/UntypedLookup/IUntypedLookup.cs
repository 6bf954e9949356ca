namespace Calrevel.Utilities.UntypedLookup
{
    /// <summary>
    /// An interface for generic reading of name-value pairs.
    /// </summary>
	/// <remarks>
	/// Values may be specified as singular values such as a string or int (<c>LookupValue</c> returns an object
	/// that claims to be one of these values) or may be serialised collections. In the case of serialised collections,
	/// we allow values to be specified as comma or whitespace delimited, or via the use of serialised <c>XContainer</c> objects.
	/// Methods are not named semantically for strings, lists of strings, etc. Use <c>ITypedNameValueLookup</c> of any concrete
	/// <c>IUntypedLookup</c> instance for that (this allows the backing store to be implemented or overridden  more simply).
	/// </remarks>
    public interface IUntypedLookup
    {
        /// <summary>
        /// Returns the referenced value by a <c>key</c>. This value is untyped (<c>object</c>),
        /// but may have a specific purpose (i.e. it may refer to a single value, or it might be
        /// serialised as a comma-sepaated collection, and so on).
        /// </summary>
        object LookupValue(string key);
    }
}
