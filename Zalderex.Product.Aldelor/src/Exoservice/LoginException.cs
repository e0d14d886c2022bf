/*
 * Base class for login failures. LoginOfflimitException derives from it, so a handler for this
 * type catches both.
 */
using System;

namespace Zalderex.Product.Aldelor.Exoservice
{
    public class LoginException : ExoserviceException
    {
        public LoginException() : this("Login service fails.")
        {
        }

        public LoginException(string errorMessage) : base(errorMessage)
        {
        }

        public LoginException(string errorMessage, Exception innerException) : base(errorMessage, innerException)
        {
        }
    }
}
