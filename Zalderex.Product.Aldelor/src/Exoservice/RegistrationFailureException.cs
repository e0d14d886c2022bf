using System;

namespace Zalderex.Product.Aldelor.Exoservice
{
	/// <summary>
	/// <para>This class encapsulates the exception about registering failure.</para>
	/// </summary>
	public class RegistrationFailureException:ExoserviceException
	{
		/// <summary>
		/// <para>Constructs a <c>RegistrationFailureException</c>.</para>
		/// </summary>
		public RegistrationFailureException():this("Operation of signing up fails.")
		{
		}

		/// <summary>
		/// <para>Constructs a <c>RegistrationFailureException</c>.</para>
		/// </summary>
		/// <param name="errorMessage">Error message.</param>
		public RegistrationFailureException(string errorMessage):base(errorMessage)
		{
		}

		/// <summary>
		/// <para>Constructs a <c>RegistrationFailureException</c>.</para>
		/// </summary>
		/// <param name="errorMessage">Error message</param>
		/// <param name="innerException">Inner exception.</param>
		public RegistrationFailureException(string errorMessage,Exception innerException):base(errorMessage,innerException)
		{
		}
	}
}
