using System;

namespace Zalderex.Product.Aldelor.Exoservice
{
    /// <summary>
    /// Raised for a server fault of an unclassified kind, rebuilt by DearchiveFault.
    /// </summary>
    public class UnclassifiedException : ExoserviceException
    {
        public UnclassifiedException() : this("Service call fails due to an unclassified error.")
        {
        }

        public UnclassifiedException(string errorMessage) : base(errorMessage)
        {
        }

        public UnclassifiedException(string errorMessage, Exception innerException) : base(errorMessage, innerException)
        {
        }
    }
}
