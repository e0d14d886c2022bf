using System;
using Zalderex.Hessian.Client.Serialization;
using Zalderex.Hessian.Client.Exception;

namespace Zalderex.Product.Aldelor.Data
{
	/// <summary>
	/// Miniblog is a concrete class. It holds a miniblog entry: serial number, 
	/// message and timestamp.
	/// </summary>
	public class Miniblog: IMiniblog, IHessianSerializer, IHessianDeserializer
	{	
		#region Variable

		/// <summary>
		/// Zero means no serial number, and Serialize then leaves it out.
		/// </summary>
		private long m_miniblogSN;

		private string m_messageText;

		private DateTime m_modificationTime;

		#endregion

		#region Construct or Destruct

		/// <summary>
		/// Public constructor, used to create an instance of Miniblog.
		/// </summary>
		public Miniblog()
		{
		}

		#endregion

		#region Property

		/// <summary>
		/// Serial number of the miniblog.
		/// </summary>
		public long MiniblogSN
		{
			get
			{
				return m_miniblogSN;
			}
			set
			{
				m_miniblogSN = value;
			}
		}

		/// <summary>
		/// Message that you want to tell you friends. Such as: "I am busy."
		/// </summary>
		public string Message
		{
			get
			{
				return m_messageText;
			}
			set
			{
				m_messageText = value;
			}
		}

		/// <summary>
		/// The time that your miniblog is generated.
		/// </summary>
		public DateTime Timestamp
		{
			get
			{
				return m_modificationTime;
			}
			set
			{
				m_modificationTime = value;
			}
		}

		#endregion

		#region IHessianSerializer 成员

		/// <summary>
		/// 序列化。
		/// </summary>
		/// <param name="objectArchivation"></param>
		public void Serialize(IObjectArchivation objectArchivation)
		{
			//64位整数
			if( m_miniblogSN != 0 )
			{
				objectArchivation.ArchiveString("miniblogSN");
				objectArchivation.ArchiveLong(m_miniblogSN);
			}

			//字符串。
			if( m_messageText != null && m_messageText != string.Empty )
			{
				// The message travels under the name miniblogText, not message. Deserialize must
				// use the same name.
				objectArchivation.ArchiveString("miniblogText");
				objectArchivation.ArchiveString(m_messageText);
			}

			//日期时间。
			if( m_modificationTime != DateTime.MinValue )
			{
				objectArchivation.ArchiveString("timestamp");
				objectArchivation.ArchiveTime(m_modificationTime);
			}
		}

		#endregion

		#region IHessianDeserializer 成员

		/// <summary>
		/// Accepts only the three names written by Serialize plus contactSN. Any other name throws.
		/// </summary>
		public object Deserialize(IObjectDearchivation objectDearchivation)
		{
			//循环。
			while( objectDearchivation.Ends() == false)
			{
				//关键字。
				string key = objectDearchivation.DearchiveString();
				
				//判断。
				if( key == "miniblogSN" )
				{
					m_miniblogSN = objectDearchivation.DearchiveLong();
				}
				else if( key == "miniblogText" )
				{
					m_messageText = objectDearchivation.DearchiveString();
				}
				else if( key == "timestamp" )
				{
					m_modificationTime = objectDearchivation.DearchiveTime();
				}
				else if( key == "contactSN" ) //忽略此项。
				{
					// The server may send contactSN. Its long value is read and dropped to keep
					// the stream aligned.
					objectDearchivation.DearchiveLong();
				}
				else
				{
					throw new HessianException("Data format is invalid.");
				}
			}

			//返回。
			return this;
		}

		#endregion
	}//Miniblog class Ends.
}
