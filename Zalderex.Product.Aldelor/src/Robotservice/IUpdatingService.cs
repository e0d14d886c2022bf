using System.Collections;
using Zalderex.Product.Aldelor.Data.Robot;

namespace Zalderex.Product.Aldelor.Robotservice
{
	/// <summary>
	/// <para>This interface declare the updating <c>Robotservice</c>.</para>
	/// </summary>
	public interface IUpdatingService
	{
		/// <summary>
		/// <para>Gets added conditions and miniblogs of the robot from the robotservice.</para>
		/// </summary>
		/// <returns>An <c>ArrayList</c> containing added conditions and miniblogs.</returns>
		ArrayList GetAdditions();
		
		/// <summary>
		/// <para>Gets deleted conditions and miniblogs of the robot from the robotservice.</para>
		/// </summary>
		/// <returns>An <c>ArrayList</c> containing deleted conditions and miniblogs.</returns>
		ArrayList GetDeletions();

		/// <summary>
		/// <para>Gets conversations of the robot from the robotservice.</para>
		/// </summary>
		/// <returns>A <c>ArrayList</c> containing conversations.</returns>
		ArrayList GetConversations();
	}
}
