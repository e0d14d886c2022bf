using System.Collections;

namespace Zalderex.Fundamental.Collection
{
    /// <summary>
    /// Implements readonly dictionary.
    /// </summary>
    /// <seealso cref="IReadonlyCollection"/>
    public class ReadonlyDictionary : IReadonlyDictionary
    {
        /// <summary>
        /// Implements underlying readonly dictionary.
        /// </summary>
        private IDictionary m_underlyingDictionary;

        /// <summary>
        /// Constructs readonly dictionary.
        /// </summary>
        /// <param name="underlyingDictionary">Underlying dictionary.</param>
        public ReadonlyDictionary(IDictionary underlyingDictionary)
        {
            // The dictionary is wrapped, not copied, so later changes made through the original
            // reference show through this view, and a null argument is only noticed on first use.
            m_underlyingDictionary = underlyingDictionary;
        }

        /// <summary>
        /// Gets value of specified key.
        /// </summary>
        /// <param name="constituentKey">The key whose value to get.</param>
        /// <returns>Value for specified key.</returns>
        public object this[object constituentKey]
        {
            get
            {
                // The underlying IDictionary decides what a missing key gives; a Hashtable returns
                // null, so null can mean either absent or stored as null.
                return m_underlyingDictionary[constituentKey];
            }
        }

        /// <summary>
        /// Gets enumerable collection of keys in dictionary.
        /// </summary>
        public IReadonlyCollection Keys
        {
            get
            {
                // Keys are copied into a new ArrayList on each call, so the result is a snapshot
                // and each access costs time proportional to Count.
                return new ReadonlyList(m_underlyingDictionary.Keys);
            }
        }

        /// <summary>
        /// Gets enumerable collection of values in dictionary.
        /// </summary>
        public IReadonlyCollection Values
        {
            get
            {
                // Values are snapshotted the same way as Keys, in the order the underlying
                // dictionary enumerates them.
                return new ReadonlyList(m_underlyingDictionary.Values);
            }
        }

        /// <summary>
        /// Gets number of items in collection.
        /// </summary>
        public int Count
        {
            get
            {
                return m_underlyingDictionary.Count;
            }
        }

        /// <summary>
        /// Determines whether given item is in collection.
        /// </summary>
        /// <param name="constituentKey">Item to be tested.</param>
        /// <returns>Whether collection contains specified item.</returns>
        public bool Contains(object constituentKey)
        {
            // Tests keys only, matching the IDictionary contract, never values.
            return m_underlyingDictionary.Contains(constituentKey);
        }

        /// <summary>
        /// Gets enumerator for collection.
        /// </summary>
        /// <returns>Enumerator for collection.</returns>
        IEnumerator IEnumerable.GetEnumerator()
        {
            // Enumeration yields DictionaryEntry pairs from the underlying dictionary, not bare
            // keys or values.
            return m_underlyingDictionary.GetEnumerator();
        }
    }
}
