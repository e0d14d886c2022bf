using Zalderex.Hessian.Client.Exception;
using Zalderex.Hessian.Client.Serialization;

namespace Zalderex.Product.Aldelor.Data.Robot
{
	/// <summary>
	/// Information of our robot's state, such as condition, etc.
	/// 机器人血糖信息。
	/// </summary>
	public class ConditionInfo : IConditionInfo, IHessianSerializer, IHessianDeserializer
	{
		#region Variable

		/// <summary>
		/// 用户HID。
		/// </summary>
		private string m_accountID;

		/// <summary>
		/// 机器人身体健康状况。
		/// </summary>
		private string m_condition;

		#endregion

		#region Construct or Destruct

		/// <summary>
		/// Public constructor, used to create an instance of ConditionInfo.
		/// </summary>
		public ConditionInfo()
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
		/// 机器人身体健康状况。
		/// </summary>
		public string Condition
		{
			get
			{
				return m_condition;
			}
			set
			{
				m_condition = value;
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
			if( string.IsNullOrEmpty(m_condition) == false )
			{
				objectArchivation.ArchiveString("condition");
				objectArchivation.ArchiveString(m_condition);
			}
		}
		#endregion

		#region IHessianDeserializer 成员

		/// <summary>
		/// Accepts only accountID and condition. Any other name throws HessianException.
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
					case "condition":
						m_condition = objectDearchivation.DearchiveString();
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
