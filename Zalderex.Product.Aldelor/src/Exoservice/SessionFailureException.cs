using System;

namespace Zalderex.Product.Aldelor.Exoservice
{
	/// <summary>
	/// <para>This kind of exception is designed to handle errors caused by bad session id.</para>
	/// </summary>
	public class SessionFailureException:SessionException
	{
		/// <summary>
		/// <para>Constructs a <c>SessionFailureException</c>.</para>
		/// </summary>
		public SessionFailureException():this("Session ID is illegal.")
		{
		}

		/// <summary>
		/// <para>Constructs a <c>SessionFailureException</c>.</para>
		/// </summary>
		/// <param name="errorMessage">Error message to create this exception.</param>
		public SessionFailureException(string errorMessage):base(errorMessage)
		{
		}

		/// <summary>
		/// <para>Constructs a <c>SessionFailureException</c>.</para>
		/// </summary>
		/// <param name="errorMessage">Error message to create this exception.</param>
		/// <param name="innerException">Inner exception to create this exception.</param>
		public SessionFailureException(string errorMessage,Exception innerException):base(errorMessage,innerException)
		{
		}
	}
}
