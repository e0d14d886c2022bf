using System;
using Zalderex.Application;
using Zalderex.Hessian.Client;
using p = Zalderex.Product.Aldelor.Data;

namespace Zalderex.Product.Aldelor.Exoservice
{
	/// <summary>
	/// <para>This class is concrete to access login <c>Exoservice</c>.</para>
	/// </summary>
	public class LoginService:AbstractService,ILoginService
	{
		/// <summary>
		/// <para>Constructs a <c>LoginService</c>.</para>
		/// </summary>
		public LoginService()
		{
			Initialize();
		}

		/// <summary>
		/// <para>Initializes the <c>LoginExoservice</c>.</para>
		/// </summary>
		private void Initialize()
		{
			// Gets the URL of the login exoservice.
			Configurer configurer=Configuration.Configurers["Exoservice"] as Configurer;
			// Unlike the other services, no jsessionid is appended, since login is the call that
			// produces the session ID.
			string serviceURL=configurer.GetURL("Login");
			m_exoserviceInvoker=new ExoserviceInvoker(new	Uri(serviceURL));
		}

		/// <summary>
		/// <para>Login the aldelor network with a valid account.</para>
		/// </summary>
		/// <param name="accountInformation">A specified <c>IAccount</c> to login.</param>
		/// <returns>A session id.</returns>
		public string Login(p::IAccount accountInformation)
		{
			try
			{
				// Constructs a method information.
				MethodInformation methodInformation=new MethodInformation("LoginExoservice",
						"login",new object[]{accountInformation},typeof(string));

				// The returned string is the session ID that the other services read through
				// Session.ID when they build their URLs.
				return (string)m_exoserviceInvoker.Invoke(methodInformation);
			}
			catch(Exception exception)
			{
				// Login errors are converted by the same StandardizeException path as every other
				// service call.
				throw StandardizeException(exception);
			}
		}
	}
}
