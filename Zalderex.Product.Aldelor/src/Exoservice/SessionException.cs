using System;

namespace Zalderex.Product.Aldelor.Exoservice
{
    /// <summary>
    /// Base of session faults; DearchiveFault tests SessionExpiredException before it.
    /// </summary>
    public class SessionException : ExoserviceException
    {
        public SessionException() : this("Session is invalid.")
        {
        }

        public SessionException(string errorMessage) : base(errorMessage)
        {
        }

        public SessionException(string errorMessage, Exception innerException) : base(errorMessage, innerException)
        {
        }
    }
}
