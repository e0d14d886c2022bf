/*
 * Holds one remote call: the service name, method name, argument values and expected result type.
 * The nested MethodArchivation serializes it in a fixed order: a header carrying the method name,
 * then each argument through the inherited ArchiveObject, then a closing tag.
 */
using Zalderex.Hessian.Client;
using Zalderex.Hessian.Client.Serialization;


namespace Zalderex.Hessian.Client
{
	public class MethodInformation
	{
		private string	m_serviceName;
		private string	m_methodName;
		private object[] m_methodParameters;
		private System.Type m_resultType;


		public MethodInformation(string serviceName, string methodName, object[] methodParameters, System.Type resultType)
		{
			m_serviceName = serviceName;
			m_methodName = methodName;
			// A null or empty argument array becomes a new empty array, so Parameters is never
			// null and ArchiveMethod's loop simply writes no arguments.
			m_methodParameters = (methodParameters == null || methodParameters.Length == 0) ? new object[]{} : methodParameters;
			m_resultType = resultType;
		}


		public string ServiceName{get{return m_serviceName;}}
	
		public string MethodName{get{return m_methodName;}}

		public object[] Parameters{get{return m_methodParameters;}}

		public System.Type ResultType{get{return m_resultType;}}


		public class MethodArchivation : HessianArchivation
		{
			protected MethodInformation m_methodInformation;


			public MethodArchivation(MethodInformation methodInformation)
			{
				m_methodInformation = methodInformation;
			}

		
			public void ArchiveMethod()
			{
				// The header, arguments and tail must be written in this order; the arguments sit
				// between the method-name header and the HessianEnd tag.
				ArchiveHead(m_methodInformation.MethodName);

				foreach(object parameter in m_methodInformation.Parameters)
				{
					ArchiveObject(parameter);
				}

				ArchiveTail();
			}


			protected void ArchiveHead(string methodName)
			{
				char[] methodNameBuffer = methodName.ToCharArray();

				m_targetWriter.WriteChar((char)(HessianConverter.HessianMethodCall));
				m_targetWriter.WriteShort(1);
				m_targetWriter.WriteChar((char)(HessianConverter.HessianMethod));
				// The length prefix is the name's UTF-16 character count cast to short, and the
				// bytes written after it are the name's UTF-8 encoding.
				m_targetWriter.WriteShort((short)(methodNameBuffer.Length));

				byte[] buffer = System.Text.Encoding.UTF8.GetBytes(methodNameBuffer, 0,methodNameBuffer.Length);
				foreach(byte b in buffer)
					m_targetWriter.WriteByte(b);
			}

			protected void ArchiveTail()
			{
				m_targetWriter.WriteChar((char)(HessianConverter.HessianEnd));
			}
		}
	}
}
