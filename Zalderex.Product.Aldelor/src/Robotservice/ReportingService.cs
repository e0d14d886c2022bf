/*
 * Robot reporting client: it sends lists of miniblog records and condition records to the server,
 * each list in a single remote call. Its URL comes from the Robotservice Reporting entry plus the
 * session ID captured at construction. Every failure is rethrown through StandardizeException.
 */
using System;
using System.Collections.Generic;
using Zalderex.Hessian.Client;
using Zalderex.Hessian.Client.Serialization;
using Zalderex.Product.Aldelor.Data.Robot;
using Zalderex.Product.Aldelor.Exoservice;

namespace Zalderex.Product.Aldelor.Robotservice
{
    public class ReportingService : AbstractService, IReportingService
    {
        public ReportingService()
        {
            Initialize();
        }

        private void Initialize()
        {
			Configurer configurer = (Configurer) Zalderex.Application.Configuration.Configurers["Robotservice"];
			string url = string.Format("{0};jsessionid={1}", configurer.GetURL("Reporting"), Zalderex.Application.Session.ID);
            m_exoserviceInvoker = new ExoserviceInvoker(new Uri(url));
        }

        /// <summary>
        /// The whole list goes as one argument in one call. Nothing comes back.
        /// </summary>
        public void ReportMiniblogs(List<IMiniblogInfo> miniblogInfos)
        {
			try
			{
				MethodInformation methodInformation = new MethodInformation(
					"ReportingRobotservice", 
					"reportMiniblogs",
					new object[] {miniblogInfos}, 
					typeof (void));
				m_exoserviceInvoker.Invoke(methodInformation);
			}
			catch (Exception exception)
			{
				throw StandardizeException(exception);
			}
        }

        /// <summary>
        /// Follows the same pattern as ReportMiniblogs, for condition records.
        /// </summary>
        public void ReportConditions(List<IConditionInfo> conditionInfos)
        {
			try
			{
				MethodInformation methodInformation = new MethodInformation("ReportingRobotservice",
																	"reportConditions",
																	new object[] {conditionInfos},
																	typeof (void));
				m_exoserviceInvoker.Invoke(methodInformation);
			}
			catch (Exception exception)
			{
				throw StandardizeException(exception);
			}
        }
    }
}
