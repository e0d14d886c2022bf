using p = Zalderex.Product.Aldelor.Data;

namespace Zalderex.Product.Aldelor.Exoservice
{
	/// <summary>
	/// <para>This interface declares the login <c>Exoservice</c>.</para>
	/// </summary>
	public interface ILoginService
	{
		/// <summary>
		/// <para>Login the aldelor network.</para>
		/// </summary>
		/// <param name="loginInformation">Login name and login password.</param>
		/// <returns>A session id.</returns>
		string Login(p::IAccount loginInformation);
	}
}
