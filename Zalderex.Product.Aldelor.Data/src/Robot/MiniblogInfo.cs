using Zalderex.Hessian.Client.Exception;
using Zalderex.Hessian.Client.Serialization;

namespace Zalderex.Product.Aldelor.Data.Robot
{
	/// <summary>
	/// Information of our robot's state.
	/// 机器人微博信息。
	/// </summary>
	public class MiniblogInfo : IMiniblogInfo, IHessianSerializer, IHessianDeserializer
	{
		#region Variable

		/// <summary>
		/// 用户HID。
		/// </summary>
		private string m_accountID;

		/// <summary>
		/// 签名。
		/// </summary>
		private string m_signature;

		#endregion

		#region Construct or Destruct

		/// <summary>
		/// Public constructor, used to create an instance of MiniblogInfo.
		/// </summary>
		public MiniblogInfo()
		{
		}

		#endregion

		#region Property

		/// <summary>
		/// 用户HID。
		/// </summary>
		public string AccountID
		{
			get
			{
				return m_accountID;
			}
			set
			{
				m_accountID = value;
			}
		}

		/// <summary>
		/// Signature indicates what the miniblog holder is doing.
		/// </summary>
		public string Signature
		{
			get
			{
				return m_signature;
			}
			set
			{
				m_signature = value;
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
			//字符串。
			if( string.IsNullOrEmpty(m_accountID) == false )
			{
				objectArchivation.ArchiveString("accountID");
				objectArchivation.ArchiveString(m_accountID);
			}

			//字符串。
			if( string.IsNullOrEmpty(m_signature) == false )
			{
				objectArchivation.ArchiveString("signature");
				objectArchivation.ArchiveString(m_signature);
			}
		}
		#endregion

		#region IHessianDeserializer 成员

		/// <summary>
		/// Only accountID and signature are accepted. Any other name throws HessianException.
		/// </summary>
		public object Deserialize(IObjectDearchivation objectDearchivation)
		{
			while( objectDearchivation.Ends() == false )
			{
				string key = objectDearchivation.DearchiveString();
				switch( key )
				{
					case "accountID":
						m_accountID = objectDearchivation.DearchiveString();
						break;
					case "signature":
						m_signature = objectDearchivation.DearchiveString();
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
