/*
 * Client for the account remote service: it loads the current account and changes the username or
 * password. Each method packs its arguments into a MethodInformation and runs it through the
 * inherited invoker. Any failure is rethrown as an ExoserviceException by StandardizeException.
 */
using System;
using Zalderex.Hessian.Client;
using Zalderex.Hessian.Client.Exception;
using Zalderex.Hessian.Client.Serialization;
using Zalderex.Product.Aldelor.Data;

namespace Zalderex.Product.Aldelor.Exoservice
{
    public class AccountService : AbstractService, IAccountService
    {
        public AccountService()
        {
            Initialize();
        }

        /// <summary>
        /// Takes the Account URL from the Exoservice configurer and appends the current session ID
        /// as a jsessionid path parameter: for URL U and ID S the result is U;jsessionid=S. The ID
        /// is read only here, so a later change to Session.ID does not reach this instance.
        /// </summary>
        private void Initialize()
        {
			Configurer configurer = (Configurer) Zalderex.Application.Configuration.Configurers["Exoservice"];
			string url = string.Format("{0};jsessionid={1}", configurer.GetURL("Account"), Zalderex.Application.Session.ID);
            // A missing Account entry gives an empty string, which the Uri constructor rejects
            // with UriFormatException.
            m_exoserviceInvoker = new ExoserviceInvoker(new Uri(url));
        }
        
        public IAccount LoadAccount()
        {
            try
            {
                MethodInformation methodInformation =
                    new MethodInformation("AccountExoservice", "loadAccount", new object[] { },
                                          typeof (IAccount));
                // The cast requires the reply to implement IAccount. Any other reply throws
                // InvalidCastException, which the catch wraps like every other failure.
                return (IAccount) m_exoserviceInvoker.Invoke(methodInformation);
            }
            catch (Exception exception)
            {
                throw StandardizeException(exception);
            }
        }
        
        /// <summary>
        /// Sends the user ID, the current password and the new name in that order. Nothing comes
        /// back.
        /// </summary>
        public void ChangeUsername(long userID, string loginPassword, string newUsername)
        {
            try
            {
                MethodInformation methodInformation =
                    new MethodInformation("AccountExoservice", "changeUsername",
                                          new object[] {userID, loginPassword, newUsername},
                                          typeof (void));
                m_exoserviceInvoker.Invoke(methodInformation);
            }
            catch (Exception exception)
            {
                throw StandardizeException(exception);
            }
        }
        
        public void ChangePassword(long userID, string loginPassword, string newPassword)
        {
            try
            {
                MethodInformation methodInformation =
                    new MethodInformation("AccountExoservice", "changePassword",
                                          new object[] {userID, loginPassword, newPassword},
                                          typeof (void));
                m_exoserviceInvoker.Invoke(methodInformation);
            }
            catch (Exception exception)
            {
                throw StandardizeException(exception);
            }
        }
    }
}
