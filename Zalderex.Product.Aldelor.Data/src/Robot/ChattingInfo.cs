using Zalderex.Hessian.Client.Exception;
using Zalderex.Hessian.Client.Serialization;

namespace Zalderex.Product.Aldelor.Data.Robot
{
	/// <summary>
	/// Chatting's information, such as talker, listener, message, etc.
	/// </summary>
	public class ChattingInfo : IChattingInfo, IHessianSerializer, IHessianDeserializer
	{
		#region Variable

		/// <summary>
		/// 主动开始聊天的人。
		/// </summary>
		private string m_talker;

		/// <summary>
		/// 聊天对象。
		/// </summary>
		private string m_listener;

		/// <summary>
		/// 说话内容。
		/// </summary>
		private string m_message;

		#endregion

		#region Construct or Destruct

		/// <summary>
		/// Public constructor, used to create an instance of ChattingInfo.
		/// </summary>
		public ChattingInfo()
		{
		}

		#endregion
		
		#region Property

		/// <summary>
		/// Talker's username, who starts the chatting.
		/// </summary>
		public string Talker
		{
			get
			{
				return m_talker; 
			}
			set
			{
				m_talker = value;
			}
		}
		
		/// <summary>
		/// Ther person who is talking with you.
		/// </summary>
		public string Listener
		{
			get
			{
				return m_listener;
			}
			set
			{
				m_listener = value;
			}
		}
		
		/// <summary>
		/// Texts to chat.
		/// </summary>
		public string Message
		{
			get
			{
				return m_message;
			}
			set
			{
				m_message = value;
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
			//说话人。
			if( string.IsNullOrEmpty(m_talker) == false )
			{
				// Null or empty strings are left out. The reader then keeps null.
				objectArchivation.ArchiveString("talker");
				objectArchivation.ArchiveString(m_talker);
			}

			//聊天对象。
			if( string.IsNullOrEmpty(m_listener) == false )
			{
				objectArchivation.ArchiveString("listener");
				objectArchivation.ArchiveString(m_listener);
			}

			//说话内容。
			if( string.IsNullOrEmpty(m_message) == false )
			{
				objectArchivation.ArchiveString("message");
				objectArchivation.ArchiveString(m_message);
			}
		}

		#endregion

		#region IHessianDeserializer 成员

		/// <summary>
		/// Accepts only talker, listener and message. Any other name throws, because its value type
		/// is unknown.
		/// </summary>
		public object Deserialize(IObjectDearchivation objectDearchivation)
		{
			while( objectDearchivation.Ends() == false )
			{
				string key = objectDearchivation.DearchiveString();
				switch( key )
				{
					case "talker":
						m_talker = objectDearchivation.DearchiveString();
						break;
					case "listener":
						m_listener = objectDearchivation.DearchiveString();
						break;
					case "message":
						m_message = objectDearchivation.DearchiveString();
						break;
					default:
						throw new HessianException("Data format is invalid.");
				}
			}

			return this;
		}

		#endregion
	}
}
