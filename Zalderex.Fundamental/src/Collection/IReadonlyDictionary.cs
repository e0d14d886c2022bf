namespace Zalderex.Fundamental.Collection
{
    /// <summary>
    /// Defines readonly dictionary functionality.
    /// </summary>
    /// <seealso cref="IReadonlyCollection"/>
    public interface IReadonlyDictionary : IReadonlyCollection
    {
        /// <summary>
        /// Gets value of specified key.
        /// </summary>
        /// <param name="constituentKey">The key whose value to get.</param>
        /// <returns>Value for specified key.</returns>
        object this[object constituentKey] { get; }

        /// <summary>
        /// Gets enumerable collection of keys in dictionary.
        /// </summary>
        IReadonlyCollection Keys { get; }

        /// <summary>
        /// Gets enumerable collection of values in dictionary.
        /// </summary>
        IReadonlyCollection Values { get; }
    }
}
