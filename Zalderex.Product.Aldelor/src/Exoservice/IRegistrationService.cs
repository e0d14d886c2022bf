using p = Zalderex.Product.Aldelor.Data;

namespace Zalderex.Product.Aldelor.Exoservice
{
	/// <summary>
	/// <para>This interface declare the service about signing up.</para>
	/// </summary>
	public interface IRegistrationService
	{
		/// <summary>
		/// <para>Checks if the login name can be used.</para>
		/// </summary>
		/// <param name="loginName">A specified login name to be checked.</param>
		/// <returns>True if the login name can be used. Otherwise,return false.</returns>
		bool IsAvailable(string loginName);

		/// <summary>
		/// <para>Sign up the aldelor network.</para>
		/// </summary>
		/// <param name="registrationInfo">The information of account to be signed.</param>
		/// <returns>A given aldelor ID.</returns>
		long Register(p::IAccount registrationInfo);
	}
}
