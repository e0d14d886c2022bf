using System;

namespace Zalderex.Product.Aldelor.Exoservice
{
    /// <summary>
    /// Raised when synchronizing a phonebook fails; DearchiveFault rebuilds it from a server fault
    /// of the same name.
    /// </summary>
    public class SynchronizationFailureException : ExoserviceException
    {
        public SynchronizationFailureException() : this("Operation of synchronizing a phonebook fails.")
        {
        }

        public SynchronizationFailureException(string errorMessage) : base(errorMessage)
        {
        }

        public SynchronizationFailureException(string errorMessage, Exception innerException) :
            base(errorMessage, innerException)
        {
        }
    }
}
