/*
 * Client for the registration remote service: it checks whether a login name is free and registers
 * an account, returning the long that the server sends back. Unlike the session-bound services,
 * its URL has no jsessionid part.
 */
using System;
using Zalderex.Hessian.Client;
using Zalderex.Product.Aldelor.Data;

namespace Zalderex.Product.Aldelor.Exoservice
{
    public class RegistrationService : AbstractService, IRegistrationService
    {
        public RegistrationService()
        {
            Initialize();
        }

        /// <summary>
        /// Uses the Registration URL exactly as it is configured.
        /// </summary>
        private void Initialize()
        {
			Configurer configurer = (Configurer) Zalderex.Application.Configuration.Configurers["Exoservice"];
			string url = configurer.GetURL("Registration");
            m_exoserviceInvoker = new ExoserviceInvoker(new Uri(url));
        }

        public bool IsAvailable(string loginName)
        {
            try
            {
                MethodInformation methodInformation = new MethodInformation("RegistrationExoservice", "isAvailable",
                                                                new object[] { loginName }, typeof(bool));
                // Unboxes the reply to bool. The availability check itself is done by the server.
                return (bool)m_exoserviceInvoker.Invoke(methodInformation);
            }
            catch (Exception exception)
            {
                throw StandardizeException(exception);
            }
        }

        public long Register(IAccount registrationInfo)
        {
            try
            {
                MethodInformation methodInformation = new MethodInformation("RegistrationExoservice", "register",
                                                                new object[] { registrationInfo }, typeof(long));
                return (long)m_exoserviceInvoker.Invoke(methodInformation); 
            }
            catch (Exception exception)
            {
                throw StandardizeException(exception);
            }
        }
    }
}
