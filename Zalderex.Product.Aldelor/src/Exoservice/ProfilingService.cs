/*
 * Client for the profiling remote service: it loads a profile by ID and saves one. The URL comes
 * from the Profiling entry plus the session ID captured at construction. Every failure leaves
 * through StandardizeException as an ExoserviceException.
 */
using System;
using Zalderex.Hessian.Client;
using Zalderex.Hessian.Client.Exception;
using Zalderex.Hessian.Client.Serialization;
using Zalderex.Product.Aldelor.Data;

namespace Zalderex.Product.Aldelor.Exoservice
{
    public class ProfilingService : AbstractService, IProfilingService
    {
        public ProfilingService()
        {
            Initialize();
        }

        private void Initialize()
        {
            Configurer configurer = (Configurer) Zalderex.Application.Configuration.Configurers["Exoservice"];
			string url = string.Format("{0};jsessionid={1}", configurer.GetURL("Profiling"), Zalderex.Application.Session.ID);
            m_exoserviceInvoker = new ExoserviceInvoker(new Uri(url));
        }

        public IProfile LoadProfile(long profileID)
        {
            try
            {
                // The profile ID is sent as a long. The reply must implement IProfile; otherwise
                // the cast fails and the failure is wrapped.
                MethodInformation methodInformation =
                    new MethodInformation("ProfilingExoservice", "loadProfile", new object[] {profileID},
                                          typeof (IProfile));
                return (IProfile) m_exoserviceInvoker.Invoke(methodInformation);
            }
            catch (Exception exception)
            {
                throw StandardizeException(exception);
            }
        }
        
        /// <summary>
        /// Sends the whole profile object. Nothing comes back.
        /// </summary>
        public void SaveProfile(IProfile userProfile)
        {
            try
            {
				MethodInformation methodInformation = new MethodInformation("ProfilingExoservice", "saveProfile", new object[] {userProfile}, typeof (void));
                m_exoserviceInvoker.Invoke(methodInformation);
            }
            catch (Exception exception)
            {
                throw StandardizeException(exception);
            }
        }
    }
}
