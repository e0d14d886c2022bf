namespace Zalderex.Fundamental.Collection
{
    /// <summary>
    /// Defines readonly list functionality.
    /// </summary>
    /// <seealso cref="IReadonlyCollection" />
    public interface IReadonlyList : IReadonlyCollection
    {
        /// <summary>
        /// Gets item at specified position.
        /// </summary>
        /// <param name="positionIndex">Requested position.</param>
        /// <returns>Item at specified position.</returns>
        object this[int positionIndex] { get; }

        /// <summary>
        /// Determines the position of given item in collection.
        /// </summary>
        /// <param name="constituentItem">Item of interest.</param>
        /// <returns>Item position, -1 if item is not in collection.</returns>
        int IndexOf(object constituentItem);
    }
}
