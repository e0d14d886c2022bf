/*
 * Robot pinning client. Its URL is built from the Robotservice Pinning entry plus the session ID
 * captured at construction, so it carries the ID set by LoginService.Login only when it is created
 * after that call.
 */
using System;
using Zalderex.Hessian.Client;
using Zalderex.Product.Aldelor.Exoservice;

namespace Zalderex.Product.Aldelor.Robotservice
{
    public class PinningService : AbstractService, IPinningService
    {
        public PinningService()
        {
            Initialize();
        }

        private void Initialize()
        {
			Configurer configurer = (Configurer) Zalderex.Application.Configuration.Configurers["Robotservice"];
			string url = string.Format("{0};jsessionid={1}", configurer.GetURL("Pinning"), Zalderex.Application.Session.ID);
            m_exoserviceInvoker = new ExoserviceInvoker(new Uri(url));
        }

        /// <summary>
        /// Makes one remote call with no arguments and returns the reply as a string. Failures come
        /// back as ExoserviceException.
        /// </summary>
        public string Pin()
        {
			try
			{
				MethodInformation methodInformation = new MethodInformation("PinningRobotservice",
																   "pin",
																   new object[] {},
																   typeof (void));
				return (string)m_exoserviceInvoker.Invoke(methodInformation);
			}
			catch (Exception exception)
			{
				throw StandardizeException(exception);
			}
        }
    }
}
