using System;
using Zalderex.Application;
using Zalderex.Product.Aldelor.Exoservice;
using Zalderex.Hessian.Client;

namespace Zalderex.Product.Aldelor.Robotservice
{
	/// <summary>
	/// <para>This class is concrete to access to chatting <c>Robotservice</c>.</para>
	/// </summary>
	public class ChattingService:AbstractService,IChattingService
	{
		/// <summary>
		/// <para>Constructs a <c>ChattingService</c>.</para>
		/// </summary>
		public ChattingService()
		{
			Initialize();
		}
		
		/// <summary>
		/// <para>Initializes the <c>ChattingRobotservice</c>.</para>
		/// </summary>
		private void Initialize()
		{
			// Gets the URL of the service, then constructs a exoservice invoker.
			Configurer configurer=Configuration.Configurers["Robotservice"] as Configurer;
			// The Session.ID is read once at construction, so chatting after a new login needs a
			// new ChattingService.
			string serviceURL=string.Format("{0};jsessionid={1}",configurer.GetURL("Chatting"),Session.ID);
			m_exoserviceInvoker=new ExoserviceInvoker(new Uri(serviceURL));
		}
		
		/// <summary>
		/// <para>Chats with the robotservice.</para>
		/// </summary>
		/// <param name="chattingInfo">A specified chatting information to chat with the robotservice.</param>
		/// <returns>A <c>IChattingInfo</c>.</returns>
		public Data.Robot.IChattingInfo Chat(Zalderex.Product.Aldelor.Data.Robot.IChattingInfo chattingInfo)
		{
			try
			{
				// Constructs a method information.
				MethodInformation methodInformation=new MethodInformation("ChattingRobotservice",
							"chat",new object[]{chattingInfo},typeof(Data.Robot.IChattingInfo));

				return (Data.Robot.IChattingInfo)m_exoserviceInvoker.Invoke(methodInformation);
			}
			catch(Exception exception)
			{
				throw StandardizeException(exception);
			}
		}

		/// <summary>
		/// <para>Gets notices of updating software and so on from the robotservice.</para>
		/// </summary>
		/// <returns>A <c>IChattingInfo</c> containing notices.</returns>
		public Zalderex.Product.Aldelor.Data.Robot.IChattingInfo GetNotices()
		{
			try
			{
				// Constructs a method information.
				MethodInformation methodInformation=new MethodInformation("ChattingRobotservice",
							"getNotices",new object[]{},typeof(Data.Robot.IChattingInfo));

				return (Data.Robot.IChattingInfo)m_exoserviceInvoker.Invoke(methodInformation);
			}
			catch(Exception exception)
			{
				throw StandardizeException(exception);
			}
		}
	}
}
