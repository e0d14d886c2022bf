/*
 * Robot login client: it sends a robot ID and password and stores the returned string as the
 * application's session ID. Its own URL has no session part. Services constructed after a
 * successful Login pick up the new ID in their URLs.
 */
using System;
using Zalderex.Hessian.Client;
using Zalderex.Hessian.Client.Exception;
using Zalderex.Hessian.Client.Serialization;
using Zalderex.Product.Aldelor.Exoservice;

namespace Zalderex.Product.Aldelor.Robotservice
{
    public class LoginService : AbstractService, ILoginService
    {
        public LoginService()
        {
            Initialize();
        }

        private void Initialize()
        {
			Configurer configurer = (Configurer) Zalderex.Application.Configuration.Configurers["Robotservice"];
			string url = configurer.GetURL("Login");
            m_exoserviceInvoker = new ExoserviceInvoker(new Uri(url));
        }

        public string Login(string robotID, string loginPassword)
        {
            try
            {
                MethodInformation methodInformation =
                    new MethodInformation("LoginRobotservice", "login", new object[] {robotID, loginPassword},
                                          typeof (string));
                // Session.ID is assigned only when Invoke returns, so a failed call leaves the
                // previous ID in place.
                Zalderex.Application.Session.ID = (string)m_exoserviceInvoker.Invoke(methodInformation);
				return Zalderex.Application.Session.ID;
            }
            catch (Exception exception)
            {
                throw StandardizeException(exception);
            }
        }
    }
}
