using System;
using Zalderex.Product.Aldelor.Data;

namespace Zalderex.Product.Aldelor.Exoservice
{
	/// <summary>
	/// <para>This interface is designed to access miniblog <c>Exoservice</c>.</para>
	/// </summary>
	public interface IMiniblogService
	{
		/// <summary>
		/// <para>Loads a aldelor ID's miniblog.</para>
		/// </summary>
		/// <param name="aldelorID">A specified aldelor ID to load miniblog.</param>
		/// <returns>A <c>IMiniblog</c>.</returns>
		IMiniblog LoadMiniblog(long aldelorID);
	
		/// <summary>
		/// <para>Loads a set of miniblog that conform to a specified miniblog IDs and updating time.</para>
		/// </summary>
		/// <param name="miniblogIDs">A specified miniblog ID set to load miniblogs.</param>
		/// <param name="updatingTime">A specified updating time as base time to load all of the miniblogs that is updated from that time.</param>
		/// <returns>A miniblog set if it is success. Otherwise,returns <c>null</c>.</returns>
		IMiniblog[] LoadMiniblogs(long[] miniblogIDs,DateTime updatingTime);

		/// <summary>
		/// <para>Saves a user's miniblog.</para>
		/// </summary>
		void SaveMiniblog(IMiniblog userMiniblog);
	}
}
