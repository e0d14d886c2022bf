/*
 * Login exception for a username and password that do not match. The parameterless constructor
 * supplies a default English message, and the others pass their message and cause to
 * LoginException.
 */
using System;

namespace Zalderex.Product.Aldelor.Exoservice
{
    public class LoginFailureException : LoginException
    {
        public LoginFailureException() : this("Username and password do not match.")
        {
        }

        public LoginFailureException(string errorMessage) : base(errorMessage)
        {
        }

        public LoginFailureException(string errorMessage, Exception innerException) : 
            base(errorMessage, innerException)
        {
        }
    }
}
