/*
 * Sends a method call to a remote Hessian service over HTTP and returns its decoded result. Invoke
 * serializes the call into a memory buffer and opens a POST request that carries the stored
 * credentials. It writes the buffer as the request body, then decodes the response stream. A
 * decoded exception is thrown instead of returned. OpenConnection, SendRequest and GetResponse
 * must run in that order on one request, and each Invoke builds a fresh request.
 */
using System;
using System.IO;
using System.Net;

namespace Zalderex.Hessian.Client
{
	public class Invoker
	{
		private Uri m_serviceURI;
		private NetworkCredential m_networkCredential;

		/// <summary>
		/// Without login details, the credential is built from an empty username and password.
		/// </summary>
		public Invoker(Uri serviceURI) : this(serviceURI, String.Empty, String.Empty)
		{

		}
		
		public Invoker(Uri serviceURI, string loginUsername, string loginPassword)
		{
			m_serviceURI = serviceURI;
			m_networkCredential = new NetworkCredential(loginUsername, loginPassword);
		}

		public virtual object Invoke(MethodInformation methodInformation)
		{
			Stream remoteStream = null;
			try
			{
				MethodInformation.MethodArchivation methodArchivation = new MethodInformation.MethodArchivation(methodInformation);
				methodArchivation.ArchiveMethod();
				WebRequest httpRequest = OpenConnection();
				SendRequest(httpRequest, (MemoryStream)methodArchivation.Result);
				remoteStream = GetResponse(httpRequest);
				ResultInformation.ResultDearchivation resultDearchivation = new ResultInformation.ResultDearchivation(remoteStream);
				ResultInformation resultInformation = resultDearchivation.DearchiveResult();
				// A fault from the server that decodes as an exception object is thrown here, so
				// the caller sees it as an exception and not as a return value.
				if (resultInformation.Result is System.Exception)
					throw (System.Exception)resultInformation.Result;
				return resultInformation.Result;
			}
			finally
			{
				if (remoteStream != null)
				{
					remoteStream.Dispose();
				} 
			}
		}
	
		protected WebRequest OpenConnection()
		{
		    WebRequest httpRequest = WebRequest.Create(m_serviceURI);
			httpRequest.Credentials = m_networkCredential;
			httpRequest.ContentType = "text/xml";
			httpRequest.Method = "POST";
			return httpRequest;
		}
		
		protected WebRequest SendRequest(WebRequest httpRequest, MemoryStream methodStream)
		{
			Stream methodInvocationStream = null;
			try
			{
				// ContentLength must be set before the request stream is obtained. It equals the
				// whole buffer length because ToArray below copies the entire buffer, whatever its
				// Position.
				httpRequest.ContentLength = methodStream.Length;
				methodInvocationStream = httpRequest.GetRequestStream();

				methodInvocationStream.Write(methodStream.ToArray(), 0, (int)methodStream.Length);

				methodInvocationStream.Flush();
				methodInvocationStream.Close();

				return httpRequest;
			}
			catch (System.Exception)
			{
				if (methodInvocationStream != null)
				{
					methodInvocationStream.Dispose();
				}
				throw;
			}
		}
		
		protected Stream GetResponse(WebRequest httpRequest)
		{
			return httpRequest.GetResponse().GetResponseStream();
		}
	}
}
