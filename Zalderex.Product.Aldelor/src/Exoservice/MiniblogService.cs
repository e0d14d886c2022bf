using System;
using Zalderex.Product.Aldelor.Data;
using Zalderex.Hessian.Client;
using Zalderex.Application;

namespace Zalderex.Product.Aldelor.Exoservice
{
	/// <summary>
	/// <para>This class is concrete to access miniblog Exoservice.</para>
	/// </summary>
	public class MiniblogService:AbstractService,IMiniblogService
	{
		/// <summary>
		/// <para>Constructs a <c>MiniblogService</c>.</para>
		/// </summary>
		public MiniblogService()
		{
			// An empty string means fall back to the current Session.ID when building the URL.
			Initialize(string.Empty);
		}

		/// <summary>
		/// <para>Constructs a <c>MiniblogService</c>.</para>
		/// </summary>
		/// <param name="sessionID">A session id.</param>
		public MiniblogService(string sessionID)
		{
			Initialize(sessionID);
		}

		/// <summary>
		/// <para>Initializes the <c>MiniblogExoservice</c>.</para>
		/// </summary>
		/// <param name="sessionID">A session id.</param>
		private void Initialize(string sessionID)
		{
			// Gets the URL of the service.
			Configurer configurer=Configuration.Configurers["Exoservice"] as Configurer;
			// Only exactly string.Empty selects Session.ID; a null sessionID is formatted as an
			// empty value, giving a URL ending in ";jsessionid=".
			string serviceURL=string.Format("{0};jsessionid={1}",
				configurer.GetURL("Miniblog"),sessionID==string.Empty?Session.ID:sessionID);
			// The session chosen here stays fixed for the life of this instance.
			m_exoserviceInvoker=new ExoserviceInvoker(new	Uri(serviceURL));
		}

		#region IMiniblogService 成员

		/// <summary>
		/// <para>Loads a aldelor ID's miniblog.</para>
		/// </summary>
		/// <param name="aldelorID">A specified aldelor ID to load miniblog.</param>
		/// <returns>A <c>IMiniblog</c>.</returns>
		public IMiniblog LoadMiniblog(long aldelorID)
		{
			try
			{
				// Constructs a method information.
				MethodInformation methodInformation=new MethodInformation("MiniblogExoservice",
						"loadMiniblog",new object[]{aldelorID},typeof(IMiniblog));

				// A null reply casts to null and is returned as is.
				return (IMiniblog)m_exoserviceInvoker.Invoke(methodInformation);
			}
			catch(Exception exception)
			{
				throw StandardizeException(exception);
			}
		}

		/// <summary>
		/// <para>Loads a set of miniblog that conform to a specified miniblog IDs and updating time.</para>
		/// </summary>
		/// <param name="miniblogIDs">A specified miniblog ID set to load miniblogs.</param>
		/// <param name="updatingTime">A specified updating time as base time to load all of the miniblogs that is updated from that time.</param>
		/// <returns>A miniblog set if it is success. Otherwise,returns <c>null</c>.</returns>
		public IMiniblog[] LoadMiniblogs(long[] miniblogIDs,DateTime updatingTime)
		{
			try
			{
				// Constructs a method information.
				MethodInformation methodInformation=new MethodInformation("MiniblogExoservice",
							"loadMiniblogs",new object[]{miniblogIDs,updatingTime},typeof(IMiniblog[]));

				// The reply is a Hessian list, which decodes to an ArrayList.
				return (IMiniblog[])((System.Collections.ArrayList)m_exoserviceInvoker.Invoke(methodInformation)).ToArray(typeof(IMiniblog));
			}
			catch(Exception exception)
			{
				throw StandardizeException(exception);
			}
		}

		/// <summary>
		/// <para>Saves a specified user's miniblog.</para>
		/// </summary>
		/// <param name="userMiniblog">A specified user's miniblog to be saved.</param>
		public void SaveMiniblog(IMiniblog userMiniblog)
		{
			try
			{
				// Constructs a method information.
				MethodInformation methodInformation=new MethodInformation("MiniblogExoservice",
						"saveMiniblog",new object[]{userMiniblog},typeof(void));

				m_exoserviceInvoker.Invoke(methodInformation);
			}
			catch(Exception exception)
			{
				throw StandardizeException(exception);
			}
		}

		#endregion
	}
}
