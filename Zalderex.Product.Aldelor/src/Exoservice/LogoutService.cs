/*
 * Client for the logout remote service. It makes one call with no arguments to a URL built at
 * construction from the Logout entry and the current session ID. Any failure is passed through
 * StandardizeException.
 */
using System;
using Zalderex.Hessian.Client;

namespace Zalderex.Product.Aldelor.Exoservice
{
    public class LogoutService : AbstractService, ILogoutService
    {
        public LogoutService()
        {
            Initialize();
        }

        private void Initialize()
        {
			Configurer configurer = (Configurer) Zalderex.Application.Configuration.Configurers["Exoservice"];
			string url = string.Format("{0};jsessionid={1}", configurer.GetURL("Logout"), Zalderex.Application.Session.ID);
            m_exoserviceInvoker = new ExoserviceInvoker(new Uri(url));
        }

        public void Logout()
        {
			try
			{
				MethodInformation methodInformation = new MethodInformation("LogoutExoservice", "logout", new object[] { }, typeof(void));
				m_exoserviceInvoker.Invoke(methodInformation);
			}
			catch (Exception exception)
			{
				throw StandardizeException(exception);
			}
        }
    }
}
