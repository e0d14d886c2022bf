namespace Zalderex.Application
{
	/// <summary>
	/// Contains the user information about the current session.
	/// </summary>
	public class Session
	{
		/// <summary>ID of the user who logged in the server.</summary>
		protected static string s_sessionID;

		/// <summary>
		/// User defined static constructor.
		/// </summary>
		static Session()
		{

		}

		/// <summary>
		/// Gets or sets the user ID of the current session.
		/// </summary>
		/// <value>User ID of the member who logged in the server.</value>
		public static string ID
		{
			get
			{
				// Null until first assigned; there is no lock, so concurrent sets leave whichever
				// ran last.
				return s_sessionID;
			}
			set
			{
				s_sessionID = value;
			}
		}
	}
}
