using System.Collections;

namespace Zalderex.Fundamental.Collection
{
    /// <summary>
    /// Implements readonly list.
    /// </summary>
    /// <seealso cref="IReadonlyList"/>
    public class ReadonlyList : IReadonlyList
    {
        /// <summary>
        /// Implements underlying readonly list.
        /// </summary>
        private IList m_underlyingList;

        /// <summary>
        /// Constructs readonly list.
        /// </summary>
        /// <param name="underlyingList">Underlying list.</param>
        public ReadonlyList(IList underlyingList)
        {
            // The list is wrapped, not copied, so changes to the original list stay visible
            // through this view.
            m_underlyingList = underlyingList;
        }

        /// <summary>
        /// Constructs readonly list.
        /// </summary>
        /// <param name="underlyingCollection">Underlying collection.</param>
        public ReadonlyList(ICollection underlyingCollection)
        {
            // Unlike the IList overload, this copies the collection, so later changes to the
            // source are not seen; a null collection throws here.
            m_underlyingList = new ArrayList(underlyingCollection);
        }

        /// <summary>
        /// Gets number of items in collection.
        /// </summary>
        public int Count
        {
            get
            {
                return m_underlyingList.Count;
            }
        }

        /// <summary>
        /// Gets item at specified position.
        /// </summary>
        /// <param name="positionIndex">Requested position.</param>
        /// <returns>Item at specified position.</returns>
        public object this[int positionIndex]
        {
            get
            {
                // Indexes outside zero to Count minus one throw from the underlying list.
                return m_underlyingList[positionIndex];
            }
        }

        /// <summary>
        /// Determines whether given item is in collection.
        /// </summary>
        /// <param name="constituentItem">Item to be tested.</param>
        /// <returns>Whether collection contains specified item.</returns>
        public bool Contains(object constituentItem)
        {
            return m_underlyingList.Contains(constituentItem);
        }

        /// <summary>
        /// Determines the position of given item in collection.
        /// </summary>
        /// <param name="constituentItem">Item of interest.</param>
        /// <returns>Item position, -1 if item is not in collection.</returns>
        public int IndexOf(object constituentItem)
        {
            // Uses the underlying list's equality, so it finds the first matching item and returns
            // -1 when none match.
            return m_underlyingList.IndexOf(constituentItem);
        }

        /// <summary>
        /// Gets enumerator for collection.
        /// </summary>
        /// <returns>Enumerator for collection.</returns>
        IEnumerator IEnumerable.GetEnumerator()
        {
            // Enumerating the wrapped list while the original is changed can throw, as the
            // underlying enumerator decides.
            return m_underlyingList.GetEnumerator();
        }
    }
}
