using p=Zalderex.Product.Aldelor.Data;

namespace Zalderex.Product.Aldelor.Exoservice
{
	/// <summary>
	/// <para>This interface declares  service about binding reachability named phone, e-connection.</para>
	/// </summary>
	public interface IBindingService
	{
		/// <summary>
		/// <para>Validates a phone.</para>
		/// </summary>
		/// <param name="boundPhone">A specified <c>IPhone</c> to be validated.</param>
		/// <returns>A validation code to be validated.</returns>
		long ValidatePhone(p::IPhone boundPhone);

		/// <summary>
		/// <para>Validates an e-connection.</para>
		/// </summary>
		/// <param name="validatedEconnection">A specified <c>IEconnection</c> to be validated.</param>
		/// <returns>A validation code to be validated.</returns>
		long ValidateEconnection(p::IEconnection validatedEconnection);

		/// <summary>
		/// <para>Gets all of the phones bound by a user by an optional total criteria.</para>
		/// </summary>
		/// <param name="queryCriteria">An optional total criteria to query the phones.</param>
		/// <returns>An array of <c>IPhone</c>,containing all of the phones that a user bound.</returns>
		p::IPhone[] GetPhones(string queryCriteria);

		/// <summary>
		/// <para>Unbinds a user's phone.</para>
		/// </summary>
		///<param name="unboundPhone">A specified <c>IPhone</c> to be unbound.</param>
		void UnbindPhone(p::IPhone unboundPhone);

		/// <summary>
		/// <para>Gets all of the e-connections bound by a user by an optional total criteria.</para>
		/// </summary>
		/// <param name="queryCriteria">An optional total criteria to query the e-connections.</param>
		/// <returns>An array of <c>IEconnection</c>,containing all of the e-connections that a user bound.</returns>
		p::IEconnection[] GetEconnections(string queryCriteria);

		/// <summary>
		/// <para>Unbinds a user's e-connection.</para>
		/// </summary>
		/// <param name="unboundEconnection">A specified <c>IEconnection</c> to be unbound.</param>
		void UnbindEconnection(p::IEconnection unboundEconnection);
	}
}
