namespace Zalderex.Product.Aldelor.Robotservice
{
	/// <summary>
	/// <para>This interface is designed to handle pin operation.</para>
	/// </summary>
	public interface IPinningService
	{
		/// <summary>
		/// <para>Asks the robot's ID corresponding to a pin from the robotservice.</para>
		/// </summary>
		/// <returns>A robot's ID according to the pin.</returns>
		string Pin();	
	}
}
