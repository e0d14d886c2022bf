using System;
using Zalderex.Application;
using Zalderex.Product.Aldelor.Exoservice;
using Zalderex.Hessian.Client;

namespace Zalderex.Product.Aldelor.Robotservice
{
	/// <summary>
	/// <para>This class is concrete to access to updating <c>Robotservice</c>.</para>
	/// </summary>
	public class UpdatingService:AbstractService,IUpdatingService
	{
		/// <summary>
		/// <para>Constructs a <c>UpdatingService</c>.</para>
		/// </summary>
		public UpdatingService()
		{
			Initialize();
		}
		
		/// <summary>
		/// <para>Initializes the <c>UpdatingRobotservice</c>.</para>
		/// </summary>
		private void Initialize()
		{
			// Gets the URL of the service, then constructs a exoservice invoker.
			Configurer configurer=Configuration.Configurers["Robotservice"] as Configurer;
			// The URL comes from the "Robotservice" configurer, not "Exoservice", but the same
			// Session.ID is appended.
			string serviceURL=string.Format("{0};jsessionid={1}",configurer.GetURL("Updating"),Session.ID);
			m_exoserviceInvoker=new ExoserviceInvoker(new Uri(serviceURL));
		}
		
		/// <summary>
		/// <para>Gets added conditions and miniblogs of the robot.</para>
		/// </summary>
		/// <returns>An <c>ArrayList</c> containing added conditions and miniblogs.</returns>
		public System.Collections.ArrayList GetAdditions()
		{
			try
			{
				// Constructs a method information.
				MethodInformation methodInformation=new MethodInformation("UpdatingRobotservice",
							"getAdditions",new object[]{},typeof(string[]));

				// If the reply is not an ArrayList the InvalidCastException is caught and
				// standardized like a remote error.
				return (System.Collections.ArrayList)m_exoserviceInvoker.Invoke(methodInformation);
			}
			catch(Exception exception)
			{
				throw StandardizeException(exception);
			}
		}
		
		/// <summary>
		/// <para>Gets deleted conditions and miniblogs of the robot.</para>
		/// </summary>
		/// <returns>An <c>ArrayList</c> containing deleted conditions and miniblogs.</returns>
		public System.Collections.ArrayList GetDeletions()
		{
			try
			{
				// Constructs a method information.
				MethodInformation methodInformation=new MethodInformation("UpdatingRobotservice",
							"getDeletions",new object[]{},typeof(string[]));

				return (System.Collections.ArrayList)m_exoserviceInvoker.Invoke(methodInformation);
			}
			catch(Exception exception)
			{
				throw StandardizeException(exception);
			}
		}

		/// <summary>
		/// <para>Gets conversations of the robot from the robotservice.</para>
		/// </summary>
		/// <returns>A <c>ArrayList</c> containing conversations.</returns>
		public System.Collections.ArrayList GetConversations()
		{
			try
			{
				// Constructs a method information.
				MethodInformation methodInformation=new MethodInformation("UpdatingRobotservice",
							"getConversations",new object[]{},typeof(Data.Robot.IChattingInfo[]));

				return (System.Collections.ArrayList)m_exoserviceInvoker.Invoke(methodInformation);
			}
			catch(Exception exception)
			{
				throw StandardizeException(exception);
			}
		}
	}
}
