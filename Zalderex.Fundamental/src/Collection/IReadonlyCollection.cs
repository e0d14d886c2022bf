using System.Collections;

namespace Zalderex.Fundamental.Collection
{
    /// <summary>
    /// Defines readonly collection functionality.
    /// </summary>
    /// <seealso cref="IEnumerable" />
    public interface IReadonlyCollection : IEnumerable
    {
        /// <summary>
        /// Determines whether given item is in collection.
        /// </summary>
        /// <param name="constituentItem">Item to be tested.</param>
        /// <returns>Whether collection contains specified item.</returns>
        bool Contains(object constituentItem);

        /// <summary>
        /// Gets number of items in collection.
        /// </summary>
        int Count { get; }
    }
}
