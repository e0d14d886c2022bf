using System;
using Zalderex.Application;
using Zalderex.Hessian.Client;
using p = Zalderex.Product.Aldelor.Data;

namespace Zalderex.Product.Aldelor.Exoservice
{
	/// <summary>
	/// <para>This class is concrete to bind different reachability of a user.</para>
	/// </summary>
	public class BindingService:AbstractService,IBindingService
	{
		/// <summary>
		/// Constructs a <c>BindingService</c>.
		/// </summary>
		public BindingService()
		{
			Initialize();
		}
		
		/// <summary>
		/// <para>Initializes the <c>Exoservice</c>.</para>
		/// </summary>
		private void Initialize()
		{
			// Gets the URL for the binding Exoservice.
			Configurer configurer=Configuration.Configurers["Exoservice"] as Configurer;
			// The session ID is appended as a ";jsessionid=" path parameter, so Session.ID must
			// already be set before this service is constructed; the URL is fixed here and never
			// refreshed if the session changes later.
			string serviceURL=string.Format("{0};jsessionid={1}",configurer.GetURL("Binding"),Session.ID);
			// All calls of this instance go through this one invoker, so a new session needs a new
			// BindingService.
			m_exoserviceInvoker=new ExoserviceInvoker(new Uri(serviceURL));
		}

		/// <summary>
		/// <para>Validates a phone.</para>
		/// </summary>
		/// <param name="validatedPhone">A specified <c>IPhone</c> to be validated.</param>
		/// <returns>A validation code to be validated.</returns>
		public long ValidatePhone(p::IPhone validatedPhone)
		{
			try
			{
				// Constructs a method information.
				MethodInformation methodInformation=new MethodInformation("BindingExoservice",
					"validatePhone",new object[]{validatedPhone},typeof(long));

				// The reply is unboxed straight to long, so a null or differently typed reply
				// throws, and the catch below passes that through StandardizeException as well.
				return (long)m_exoserviceInvoker.Invoke(methodInformation);
			}
			catch(Exception exception)
			{
				// Every failure, local cast errors included, leaves this method only as whatever
				// StandardizeException returns.
				throw StandardizeException(exception);
			}
		}

		/// <summary>
		/// <para>Validates an e-connection.</para>
		/// </summary>
		/// <param name="validatedEconnection">A specified <c>IEconnection</c> to be validated.</param>
		/// <returns>A validation code to be validated.</returns>
		public long ValidateEconnection(p::IEconnection validatedEconnection)
		{
			try
			{
				// Constructs a method information.
				MethodInformation methodInformation=new MethodInformation("BindingExoservice",
					"validateEconnection",new object[]{validatedEconnection},typeof(long));

				return (long)m_exoserviceInvoker.Invoke(methodInformation);
			}
			catch(Exception exception)
			{
				throw StandardizeException(exception);
			}
		}

		/// <summary>
		/// <para>Gets all of the phones bound by a user by an optional total criteria.</para>
		/// </summary>
		/// <param name="queryCriteria">An optional total criteria to query the phones.</param>
		/// <returns>An array of <c>IPhone</c>.</returns>
		public p::IPhone[] GetPhones(string queryCriteria)
		{
			try
			{
				// Constructs a method information.
				MethodInformation methodInformation=new MethodInformation("BindingExoservice",
								"getPhones",new object[]{queryCriteria},typeof(p::IPhone[]));

				// The reply is a Hessian list, which decodes to an ArrayList.
				return (p::IPhone[])((System.Collections.ArrayList)m_exoserviceInvoker.Invoke(methodInformation)).ToArray(typeof(p::IPhone));
			}
			catch(Exception exception)
			{
				throw StandardizeException(exception);
			}
		}

		/// <summary>
		/// <para>Gets all of the e-connections bound by a user by an optional total criteria.</para>
		/// </summary>
		/// <param name="queryCriteria">An optional total criteria to query the e-connections.</param>
		/// <returns>An array of <c>IEconnection</c>.</returns>
		public p::IEconnection[] GetEconnections(string queryCriteria)
		{
			try
			{
				// Constructs a method information.
				MethodInformation methodInformation=new MethodInformation("BindingExoservice",
					"getEconnections",new object[]{queryCriteria},typeof(p::IEconnection[]));

				return (p::IEconnection[])((System.Collections.ArrayList)m_exoserviceInvoker.Invoke(methodInformation)).ToArray(typeof(p::IEconnection));
			}
			catch(Exception exception)
			{
				throw StandardizeException(exception);
			}
		}

		/// <summary>
		/// <para>Unbinds a user's phone.</para>
		/// </summary>
		public void UnbindPhone(p::IPhone unboundPhone)
		{
			try
			{
				// Constructs a method information.
				MethodInformation methodInformation=new MethodInformation("BindingExoservice",
						"unbindPhone",new object[]{unboundPhone},typeof(void));

				m_exoserviceInvoker.Invoke(methodInformation);
			}
			catch(Exception exception)
			{
				throw StandardizeException(exception);
			}
		}

		/// <summary>
		/// <para>Unbinds a user's e-connection.</para>
		/// </summary>
		public void UnbindEconnection(p::IEconnection unboundEconnection)
		{
			try
			{
				// Constructs a method information.
				MethodInformation methodInformation=new MethodInformation("BindingExoservice",
						"unbindEconnection",new object[]{unboundEconnection},typeof(void));

				m_exoserviceInvoker.Invoke(methodInformation);
			}
			catch(Exception exception)
			{
				throw StandardizeException(exception);
			}
		}

		/// <summary>
		///  <para>Executes bindings of the user's phone.</para>
		/// </summary>
		/// <param name="phone">A specified <c>Phone</c> to be bound.</param>
		/// <param name="validationCode">A specified validation code to bind a phone.</param>
		/// <returns>True if the reachablity is bound. Otherwise, returns false.</returns>
		public bool BindPhone(p::Phone phone, string validationCode)
		{
			try
			{
				// Constructs a method information.
				MethodInformation methodInformation=new MethodInformation("BindingExoservice",
					"bindPhone",new object[]{phone,validationCode,false},typeof(bool));

				return (bool)m_exoserviceInvoker.Invoke(methodInformation);
			}
			catch(Exception exception)
			{
				throw StandardizeException(exception);
			}
		}

		/// <summary>
		/// <para>Changes a user's phone number.</para>
		/// </summary>
		/// <param name="oldPhone">The origin <c>Phone</c> to be changed.</param>
		/// <param name="newPhone">The new <c>Phone</c>.</param>
		/// <returns>True if the changing is successful. Otherwise, returns false.</returns>
		public bool ChangePhone(p::Phone oldPhone,p::Phone newPhone)
		{
			try
			{
				// Constructs a method information.
				MethodInformation methodInformation=new MethodInformation("BindingExoservice",
						"changePhone",new object[]{oldPhone,newPhone},typeof(bool));

				return (bool)m_exoserviceInvoker.Invoke(methodInformation);
			}
			catch(Exception exception)
			{
				throw StandardizeException(exception);
			}
		}

		/// <summary>
		/// <para>Sends the validation code to the bound phone.</para>
		/// </summary>
		/// <param name="phone">A specified <c>Phone</c> to receive the validation code.</param>
		/// <returns>True if the service is normal. Otherwise, returns false.</returns>
		public bool SendValidationCode(p::Phone phone)
		{
			try
			{
				// Constructs a method information.
				MethodInformation methodInformation=new MethodInformation("BindingExoservice",
						"sendValidationCode",new object[]{phone},typeof(bool));

				return (bool)m_exoserviceInvoker.Invoke(methodInformation);
			}
			catch(Exception exception)
			{
				throw StandardizeException(exception);
			}
		}
	}
}
