using p = Zalderex.Product.Aldelor.Data;

namespace Zalderex.Product.Aldelor.Exoservice
{
	/// <summary>
	/// <para>This interface is designed to access account <c>Exoservice</c>.</para>
	/// </summary>
	internal interface IAccountService
	{
		/// <summary>
		/// <para>Loads a account</para>
		/// </summary>
		/// <returns>An account according to the <c>loginName</c> and <c>loginPassword</c>.</returns>
		p::IAccount LoadAccount();
		
		/// <summary>
		/// <para>Changes an user's login name.</para>
		/// </summary>
		/// <param name="newUsername">A specified new username to be changed.</param>
		void ChangeUsername(long userID,string loginPassword,string newUsername);

		/// <summary>
		/// <para>Changes an user's password.</para>
		/// </summary>
		/// <param name="userID">A user ID.</param>
		/// <param name="newPassword">A specified new password to be changed.</param>
		void ChangePassword(long userID,string loginPassword,string newPassword);
	}
}
