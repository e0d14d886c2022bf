using Zalderex.Hessian.Client.Serialization;
using Zalderex.Hessian.Client.Exception;

namespace Zalderex.Product.Aldelor.Data
{
	/// <summary>
	/// This class contains Account information.
	/// </summary>
	public class Account : IAccount, IHessianSerializer, IHessianDeserializer
	{
		#region Variable

		/// <summary>
		/// Has no setter. It gets a value only through Deserialize, and a new Account sends
		/// ownerHID 0.
		/// </summary>
		private long m_ownerHID;

		private string m_phoneNumber;

		private string m_usernameText;

		private string m_passwordText;

		private string m_loginOption;

		private string m_fullName;

		/// <summary>
		/// 是否激活。
		/// </summary>
		private bool m_activated;

		#endregion

		#region Construct or Destruct

		/// <summary>
		/// Public constructor, used to create an instance of Account.
		/// </summary>
		public Account()
		{
		}

		#endregion

		#region Property

		/// <summary>
		/// Global unique ID(HID). HID can identify a unique user. 
		/// Use this ID to retrieve/update user's data.
		/// </summary>
		public long OwnerHID
		{
			get
			{
				return m_ownerHID;
			}
		}

		/// <summary>
		/// The option of login. Phone number, username, full name, etc.
		/// </summary>
		public string LoginOption
		{
			get
			{
				return m_loginOption;
			}
			set
			{
				m_loginOption = value;
			}
		}

		/// <summary>
		/// Phone number, as a login option.
		/// </summary>
		public string PhoneNumber
		{
			get
			{
				return m_phoneNumber;
			}
			set
			{
				m_phoneNumber = value;
			}
		}

		/// <summary>
		/// Username, as a login option.
		/// </summary>
		public string Username
		{
			get
			{
				return m_usernameText;
			}
			set
			{
				m_usernameText = value;
			}
		}

		/// <summary>
		/// Users' password for login.
		/// </summary>
		public string Password
		{
			get
			{
				return m_passwordText;
			}
			set
			{
				m_passwordText = value;
			}
		}

		/// <summary>
		/// User's full name, as a login option.
		/// </summary>
		public string FullName
		{
			get
			{
				return m_fullName;
			}
			set
			{
				m_fullName = value;
			}
		}

		/// <summary>
		/// Indicates whether the account is activated.
		/// </summary>
		public bool Activated
		{
			// Read-only. It is set only from the activated value in the stream.
			get
			{
				return m_activated;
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
			if( m_phoneNumber != null && m_phoneNumber != string.Empty )
			{
				// Null and empty strings are both left out. The password is sent as given, under
				// the name password.
				objectArchivation.ArchiveString("phoneNumber");
				objectArchivation.ArchiveString(m_phoneNumber);
			}

			//字符串。
			if( m_usernameText != null && m_usernameText != string.Empty )
			{
				objectArchivation.ArchiveString("username");
				objectArchivation.ArchiveString(m_usernameText);
			}

			//字符串。
			if( m_passwordText != null && m_passwordText != string.Empty )
			{
				objectArchivation.ArchiveString("password");
				objectArchivation.ArchiveString(m_passwordText);
			}

			//字符串。
			if( m_fullName != null && m_fullName != string.Empty )
			{
				objectArchivation.ArchiveString("fullName");
				objectArchivation.ArchiveString(m_fullName);
			}
			
			if( m_ownerHID != long.MinValue )
			{
				objectArchivation.ArchiveString("ownerHID");
				objectArchivation.ArchiveLong(m_ownerHID);
			}

			//布尔。
			objectArchivation.ArchiveString("activated");
			// Always sent, even when false, unlike the other fields, which are left out when
			// unset.
			objectArchivation.ArchiveBoolean(m_activated);
		}

		#endregion

		#region IHessianDeserializer 成员

		/// <summary>
		/// 反序列化。
		/// </summary>
		/// <param name="objectDearchivation"></param>
		/// <returns></returns>
		public object Deserialize(IObjectDearchivation objectDearchivation)
		{
			//迭代。
			while(objectDearchivation.Ends() == false)
			{
				//关键字。
				string key = objectDearchivation.DearchiveString();

				//判断。
				if( key == "phoneNumber" )
				{
					m_phoneNumber = objectDearchivation.DearchiveString();
				}
				else if( key == "username" )
				{
					m_usernameText = objectDearchivation.DearchiveString();
				}
				else if( key == "password" )
				{
					m_passwordText = objectDearchivation.DearchiveString();
				}
				else if( key == "fullName" )
				{
					m_fullName = objectDearchivation.DearchiveString();
				}
				else if( key == "ownerHID" )
				{
					m_ownerHID = objectDearchivation.DearchiveLong();
				}
				else if( key == "activated" )
				{
					m_activated = objectDearchivation.DearchiveBoolean();
				}
				else
				{
					//忽略。
					objectDearchivation.DearchiveObject();
				}
			}//while(objectDearchivation.Ends() == false) Ends.

			return this;
		}
		#endregion
	}
}
