using System;

namespace Zalderex.Product.Aldelor.Exoservice
{
    /// <summary>
    /// Raised when uploading data fails; DearchiveFault rebuilds it from a server fault of the same
    /// name.
    /// </summary>
    public class UploadingFailureException : ExoserviceException
    {
        public UploadingFailureException() : this("Operation of uploading data fails.")
        {
        }

        public UploadingFailureException(string errorMessage) : base(errorMessage)
        {
        }

        public UploadingFailureException(string errorMessage, Exception innerException) :
            base(errorMessage, innerException)
        {
        }
    }
}
