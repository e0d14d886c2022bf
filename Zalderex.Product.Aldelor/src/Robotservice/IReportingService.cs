using System.Collections.Generic;
using Zalderex.Hessian.Client;
using Zalderex.Product.Aldelor.Exoservice;
using Zalderex.Product.Aldelor.Data.Robot;

namespace Zalderex.Product.Aldelor.Robotservice
{
	/// <summary>
	/// <para>This interface is designed to access Exoservice Robotservice to report status information.</para>
	/// </summary>
	public interface IReportingService
	{
		/// <summary>
		/// <para>Reports conditions to the robotservice.</para>
		/// </summary>
		/// <param name="conditionInfos">A <c>List</c> containing <c>IConditionInfo</c> to be reported.</param>
		void ReportConditions(List<IConditionInfo> conditionInfos);
		
		/// <summary>
		/// <para>Reports miniblogs to the robotservice.</para>
		/// </summary>
		/// <param name="miniblogInfos">A <c>List</c> containing <c>IMiniblogInfo</c> to be reported.</param>
		void ReportMiniblogs(List<IMiniblogInfo> miniblogInfos);
	}
}
