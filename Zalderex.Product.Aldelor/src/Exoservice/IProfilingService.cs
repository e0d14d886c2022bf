using p = Zalderex.Product.Aldelor.Data;

namespace Zalderex.Product.Aldelor.Exoservice
{
	/// <summary>
	/// <para>This interface is designed to access profile <c>Exoservice</c>.</para>
	/// </summary>
	public interface IProfilingService
	{
		/// <summary>
		/// <para>Loads a profile according to a profile ID.</para>
		/// </summary>
		/// <param name="profileID">A specified profile ID to load profile</param>
		/// <returns>A <c>IProfile</c>.</returns>
		p::IProfile LoadProfile(long profileID);

		/// <summary>
		/// <para>Saves a profile.</para>
		/// </summary>
		/// <param name="userProfile">User's profile information to save.</param>
		void SaveProfile(p::IProfile userProfile);		
	}
}
