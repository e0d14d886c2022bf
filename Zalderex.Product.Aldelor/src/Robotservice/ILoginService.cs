namespace Zalderex.Product.Aldelor.Robotservice
{
	/// <summary>
	/// <para>This interface declares a <c>LoginRobotservice</c>.</para>
	/// </summary>
	public interface ILoginService
	{
		/// <summary>
		/// <para>Logins the robotservice.</para>
		/// </summary>
		/// <param name="robotID">Robot's ID.</param>
		/// <param name="loginPassword">Login password.</param>
		/// <returns>A session ID.</returns>
		string Login(string robotID,string loginPassword);			
	}
}
