namespace Zalderex.Product.Aldelor.Exoservice
{
	/// <summary>
	/// <para>This interface declares the logout <c>Exoservice</c>.</para>
	/// </summary>
	internal interface ILogoutService
	{
		/// <summary>
		/// <para>Logouts the aldelor network.</para>
		/// </summary>
		void Logout();
	}
}
