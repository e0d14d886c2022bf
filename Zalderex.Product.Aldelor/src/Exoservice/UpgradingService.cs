using Zalderex.Hessian.Client;
using Zalderex.Hessian.Client.Exception;
using Zalderex.Hessian.Client.Serialization;

namespace Zalderex.Product.Aldelor.Exoservice
{
    /// <summary>
    /// Upgrading service client; it sets no invoker, so m_exoserviceInvoker stays null.
    /// </summary>
    public class UpgradingService : AbstractService, IUpgradingService
    {
        public UpgradingService()
        {
        }
    }
}
