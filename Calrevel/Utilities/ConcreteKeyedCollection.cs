using System;
using System.Collections.ObjectModel;

namespace Calrevel.Utilities
{
    /// <summary>
    /// This class should be used when you need concrete implementation of KeyedCollection, for example when
    /// deserializing xml to object
    /// </summary>
    /// <typeparam name="TKey"></typeparam>
    /// <typeparam name="TItem"></typeparam>

    public class ConcreteKeyedCollection<TKey, TItem> : KeyedCollection<TKey, TItem>
    {
        private readonly Func<TItem, TKey> _getKeyForItemDelegate;

        /// <summary>
        /// KeyedCollection is abstract; the delegate supplies each item's key.
        /// </summary>
        public ConcreteKeyedCollection(Func<TItem, TKey> getKeyForItemDelegate)
        {
            if (getKeyForItemDelegate == null)
            {
                throw new ArgumentNullException("Delegate passed can't be null!");
            }
            _getKeyForItemDelegate = getKeyForItemDelegate;
        }

        /// <summary>
        /// Called when an item is added. Keys must be unique, and a key that changes afterwards is
        /// not re-indexed.
        /// </summary>
        protected override TKey GetKeyForItem(TItem item)
        {
            return _getKeyForItemDelegate.Invoke(item);
        }
    }
}
