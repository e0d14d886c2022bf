/*
 * Decodes a reply message into a ResultInformation. It checks the reply tag, skips a two-byte
 * field, then peeks at the next tag without consuming it and reads either an ordinary value or a
 * fault, and finally consumes one trailing character. A fault is not thrown: the rebuilt exception
 * object becomes Result, so Result holds either the returned value or an Exception instance, with
 * no separate flag.
 */
using System;

using Zalderex.Hessian.Client;
using Zalderex.Hessian.Client.Exception;
using Zalderex.Hessian.Client.Serialization;


namespace Zalderex.Hessian.Client
{
	public class ResultInformation
	{
		private object m_resultObject;


		public ResultInformation()
		{
			Initialize();
		}

		private void Initialize()
		{
			m_resultObject = null;
		}

		public object Result
		{
			get
			{
				return m_resultObject;
			}
			set
			{
				m_resultObject = value;
			}
		}


		public class ResultDearchivation : HessianDearchivation
		{
			public ResultDearchivation(System.IO.Stream sourceStream) : base(sourceStream){}
			~ResultDearchivation(){}


			public ResultInformation DearchiveResult()
			{
				if(m_sourceReader.ReadChar() != ((char)(HessianConverter.HessianReply)))
					throw new HessianException("Data format is invalid.");

				ResultInformation resultInformation = new ResultInformation();
				// These two bytes are read only to advance the stream; their value is discarded.
				m_sourceReader.ReadShort();

				// The non-forwarding peek leaves the tag in the peek buffer, so DearchiveReply or
				// DearchiveFault reads it again as its own first character.
				if(m_sourceReader.PeekChar(false) != ((char)(HessianConverter.HessianFault)))
				{
					resultInformation.Result = DearchiveReply();
				}
				else
				{
					resultInformation.Result = DearchiveFault();
				}

				m_sourceReader.ReadChar();
				return resultInformation;				
			}

			protected virtual object DearchiveReply()
			{
				return DearchiveObject();
			}

			protected virtual System.Exception DearchiveFault()
			{
				if(m_sourceReader.ReadChar() == (char)(HessianConverter.HessianFault))
				{
					// These five strings are read only to move past the fault's fields; none of
					// them reaches the returned exception.
					string codeKey = DearchiveString();
					string code = DearchiveString();
					string messageKey = DearchiveString();
					string message = DearchiveString();
					string detailKey = DearchiveString();
					
					if(m_sourceReader.ReadChar() == (char)(HessianConverter.HessianMap))
					{
						Type exceptionType = DearchiveType();
						if(exceptionType == null || !typeof(System.Exception).IsAssignableFrom(exceptionType))
							throw new HessianException("Data format is invalid.");
						m_sourceReader.ReadChar();
						// The exception comes from the type's parameterless constructor, so a type
						// without one makes Activator throw.
						return (System.Exception)Activator.CreateInstance(exceptionType);
                    }
				}

				throw new HessianException("Data format is invalid.");
			}
		}
	}
}
