using System;

namespace Zalderex.Product.Aldelor.Exoservice
{
    /// <summary>
    /// Raised when the session has expired; a SessionException, so session handlers catch it too.
    /// </summary>
    public class SessionExpiredException : SessionException
    {
        public SessionExpiredException() : this("Session has expired.")
        {
        }

        public SessionExpiredException(string errorMessage) : base(errorMessage)
        {
        }

        public SessionExpiredException(string errorMessage, Exception innerException) : 
            base(errorMessage, innerException)
        {
        }
    }
}
