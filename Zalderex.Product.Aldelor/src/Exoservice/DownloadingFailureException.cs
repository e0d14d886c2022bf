/*
 * Exception for a failed download. Without a message it uses a default text, and DearchiveFault
 * builds it when a server fault names this type.
 */
using System;

namespace Zalderex.Product.Aldelor.Exoservice
{
    public class DownloadingFailureException : ExoserviceException
    {
        public DownloadingFailureException() : this("Operation of downloading data fails.")
        {
        }

        public DownloadingFailureException(string errorMessage) : base(errorMessage)
        {
        }

        public DownloadingFailureException(string errorMessage, Exception innerException) :
            base(errorMessage, innerException)
        {
        }
    }
}
