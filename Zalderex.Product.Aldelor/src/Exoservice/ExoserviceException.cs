/*
 * Base exception for remote service failures. Subclasses mark the kind of failure, and
 * StandardizeException fills ServiceName with the short class name of the service that raised it.
 */
using System;

namespace Zalderex.Product.Aldelor.Exoservice
{
    public class ExoserviceException : Exception
    {
        public ExoserviceException() : this("Service call fails.")
        {
        }

        public ExoserviceException(string errorMessage) : base(errorMessage)
        {
        }

        public ExoserviceException(string errorMessage, Exception innerException) : base(errorMessage, innerException)
        {
        }

        public string ServiceName
        {
            set { m_serviceName = value; }
            get { return m_serviceName; }
        }

        private string m_serviceName;
    }
}
