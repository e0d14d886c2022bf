/*
 * Login failure for too many attempts. Because it is a LoginException, handlers for that type
 * catch it too.
 */
using System;

namespace Zalderex.Product.Aldelor.Exoservice
{
    public class LoginOfflimitException : LoginException
    {
        public LoginOfflimitException() : this("Number of attempts to login is over limit.")
        {
        }

        public LoginOfflimitException(string errorMessage) : base(errorMessage)
        {
        }

        public LoginOfflimitException(string errorMessage, Exception innerException) : base(errorMessage, innerException)
        {
        }
    }
}
