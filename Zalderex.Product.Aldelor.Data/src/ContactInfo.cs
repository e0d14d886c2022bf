using System;
using Zalderex.Hessian.Client.Serialization;
using Zalderex.Hessian.Client.Exception;

namespace Zalderex.Product.Aldelor.Data
{
	/// <summary>
	/// Information about the contact added in local storage(PIM).
	/// </summary>
	public class ContactInfo : IContactInfo, IHessianSerializer, IHessianDeserializer
	{
		#region Variable

		/// <summary>
		/// Unset IDs are compared with long.MinValue in Serialize, but a new instance holds 0. Both
		/// ownerHID and contactSN are therefore sent as 0 unless set.
		/// </summary>
		private long m_ownerHID;

		private long m_contactSN;

		private string m_name;

		private string m_phone;

		private string m_phoneType;

		private string m_homePhone;

		private string m_workPhone;

		private string m_organization;

		private string m_position;

		private DateTime m_birthday;

		private string m_email;

		private string m_website;

		private string m_qq;

		private string m_msn;

		private long m_contactHID;

		private bool m_friendShip;

		private string m_location;

		private string m_constellation;

		private string m_lastNamePy;

		#endregion

		#region Construct or Destruct

		/// <summary>
		/// Public constructor, used to create an instance of ContactInfo.
		/// </summary>
		public ContactInfo()
		{
			this.Initialize();
		}

		private void Initialize()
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
			set
			{
				m_ownerHID = value;
			}
		}

		/// <summary>
		/// Contact's serial number.
		/// </summary>
		public long ContactSN
		{
			get
			{
				return m_contactSN;
			}
			set
			{
				m_contactSN = value;
			}
		}

		/// <summary>
		/// Name of contact.
		/// </summary>
		public string Name
		{
			get
			{
				return m_name;
			}
			set
			{
				m_name = value;
			}
		}

		/// <summary>
		/// The default phone number that you can call him directly.
		/// </summary>
		public string Phone
		{
			get
			{
				return m_phone;
			}
			set
			{
				m_phone = value;
			}
		}

		/// <summary>
		/// The type of phone.
		/// </summary>
		public string PhoneType
		{
			get
			{
				return m_phoneType;
			}
			set
			{
				m_phoneType = value;
			}
		}

		/// <summary>
		/// The home phone number of him/her.
		/// </summary>
		public string HomePhone
		{
			get
			{
				return m_homePhone;
			}
			set
			{
				m_homePhone = value;
			}
		}

		/// <summary>
		/// The work phone number of him/her.
		/// </summary>
		public string WorkPhone
		{
			get
			{
				return m_workPhone;
			}
			set
			{
				m_workPhone = value;
			}
		}

		/// <summary>
		/// The organization that he/she belongs to.
		/// </summary>
		public string Organization
		{
			get
			{
				return m_organization;
			}
			set
			{
				m_organization = value;
			}
		}

		/// <summary>
		/// The his/her position at the organization.
		/// </summary>
		public string Position
		{
			get
			{
				return m_position;
			}
			set
			{
				m_position = value;
			}
		}

		/// <summary>
		/// His/Her birth day.
		/// </summary>
		public DateTime Birthday
		{
			get
			{
				return m_birthday;
			}
			set
			{
				m_birthday = value;
			}
		}

		/// <summary>
		/// His/Her email address.
		/// </summary>
		public string Email
		{
			get
			{
				return m_email;
			}
			set
			{
				m_email = value;
			}
		}

		/// <summary>
		/// The website of him/her
		/// </summary>
		public string Website
		{
			get
			{
				return m_website;
			}
			set
			{
				m_website = value;
			}
		}

		/// <summary>
		/// Qq number of him/her.
		/// </summary>
		public string Qq
		{
			get
			{
				return m_qq;
			}
			set
			{
				m_qq = value;
			}
		}

		/// <summary>
		/// Msn number of him/her.
		/// </summary>
		public string Msn
		{
			get
			{
				return m_msn;
			}
			set
			{
				m_msn = value;
			}
		}

		/// <summary>
		/// Global unique ID(HID). HID can identify a unique user. 
		/// Use this ID to retrieve/update user's data. Unavailable at the moment.
		/// </summary>
		public long ContactHID
		{
			get
			{
				return m_contactHID;
			}
			set
			{
				m_contactHID = value;
			}
		}

		public bool FriendShip
		{
			get
			{
				return m_friendShip;
			}
			set
			{
				m_friendShip = value;
			}
		}


		public string Location
		{
			get
			{
				return m_location;
			}
			set
			{
				m_location = value;
			}
		}

		public string Constellation
		{
			get
			{
				return m_constellation;
			}
			set
			{
				m_constellation = value;
			}
		}
		

		public string LastNamePy
		{
			get
			{
				return m_lastNamePy;
			}
			set
			{
				m_lastNamePy = value;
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
			//长整。
			if( m_ownerHID != long.MinValue )
			{
				// Each field is written as a name string and then its value. These names must
				// match the case labels in Deserialize.
				objectArchivation.ArchiveString("ownerHID");
				objectArchivation.ArchiveLong(m_ownerHID);
			}

			//长整。
			if( m_contactSN != long.MinValue )
			{
				objectArchivation.ArchiveString("contactSN");
				objectArchivation.ArchiveLong(m_contactSN);
			}

			//姓名。
			if( string.IsNullOrEmpty(m_name) == false )
			{
				objectArchivation.ArchiveString("name");
				objectArchivation.ArchiveString(m_name);
			}

			//默认电话。			
			if( string.IsNullOrEmpty(m_phone) == false )
			{
				objectArchivation.ArchiveString("phone");
				objectArchivation.ArchiveString(m_phone);
			}

			//电话类型。
			if( string.IsNullOrEmpty(m_phoneType) == false )
			{
				objectArchivation.ArchiveString("phoneType");
				objectArchivation.ArchiveString(m_phoneType);
			}

			//家庭电话。
			if( string.IsNullOrEmpty(m_homePhone) == false )
			{
				objectArchivation.ArchiveString("homePhone");
				objectArchivation.ArchiveString(m_homePhone);
			}

			//工作电话。
			if( string.IsNullOrEmpty(m_workPhone) == false )
			{
				objectArchivation.ArchiveString("workPhone");
				objectArchivation.ArchiveString(m_workPhone);
			}

			//组织
			if( string.IsNullOrEmpty(m_organization) == false )
			{
				objectArchivation.ArchiveString("organization");
				objectArchivation.ArchiveString(m_organization);
			}

			//职位。
			if( string.IsNullOrEmpty(m_position) == false )
			{
				objectArchivation.ArchiveString("position");
				objectArchivation.ArchiveString(m_position);
			}
            
			//生日。
			if( m_birthday != DateTime.MinValue )
			{
				objectArchivation.ArchiveString("birthday");
				objectArchivation.ArchiveTime(m_birthday);
			}

			//Email。
			if( string.IsNullOrEmpty(m_email) == false )
			{
				objectArchivation.ArchiveString("email");
				objectArchivation.ArchiveString(m_email);
			}

			//网站。
			if( string.IsNullOrEmpty(m_website) == false )
			{
				objectArchivation.ArchiveString("website");
				objectArchivation.ArchiveString(m_website);
			}

			//Qq。
			if( string.IsNullOrEmpty(m_qq) == false )
			{
				objectArchivation.ArchiveString("qq");
				objectArchivation.ArchiveString(m_qq);
			}

			//Msn。
			if( string.IsNullOrEmpty(m_msn) == false )
			{
				objectArchivation.ArchiveString("msn");
				objectArchivation.ArchiveString(m_msn);
			}
			
			//长整。
			if( m_contactHID != long.MinValue )
			{
				// Also compared with long.MinValue, so a contactHID of 0 is still sent.
				objectArchivation.ArchiveString("contactHID");
				objectArchivation.ArchiveLong(m_contactHID);
			}

			//布尔。
			if( m_friendShip == true )
			{
				// Only true is sent. A false value is left out, and the reader keeps its default
				// of false.
				objectArchivation.ArchiveString("friendShip");
				objectArchivation.ArchiveBoolean(m_friendShip);
			}

			//地址。
			if( string.IsNullOrEmpty(m_location) == false )
			{
				objectArchivation.ArchiveString("location");
				objectArchivation.ArchiveString(m_location);
			}

			//星座型号。
			if( string.IsNullOrEmpty(m_constellation) == false )
			{
				objectArchivation.ArchiveString("constellation");
				objectArchivation.ArchiveString(m_constellation);
			}
			
			//Last name py。
			if( string.IsNullOrEmpty(m_lastNamePy) == false )
			{
				objectArchivation.ArchiveString("lastNamePy");
				objectArchivation.ArchiveString(m_lastNamePy);
			}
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
			// Reads name and value pairs until the map ends. The value of a name with no case is
			// read and dropped.
			while( objectDearchivation.Ends() == false )
			{
				string key = objectDearchivation.DearchiveString();
				switch( key )
				{
					case "ownerHID":
						m_ownerHID = objectDearchivation.DearchiveLong();
						break;
					case "contactSN":
						m_contactSN = objectDearchivation.DearchiveLong();
						break;
					case "name":
						m_name = objectDearchivation.DearchiveString();
						break;
					case "phone":
						m_phone = objectDearchivation.DearchiveString();
						break;
					case "phoneType":
						m_phoneType = objectDearchivation.DearchiveString();
						break;
					case "homePhone":
						m_homePhone = objectDearchivation.DearchiveString();
						break;
					case "workPhone":
						m_workPhone = objectDearchivation.DearchiveString();
						break;
					case "organization":
						m_organization = objectDearchivation.DearchiveString();
						break;
					case "position":
						m_position = objectDearchivation.DearchiveString();
						break;
					case "birthday":
						m_birthday = objectDearchivation.DearchiveTime();
						break;
					case "email":
						m_email = objectDearchivation.DearchiveString();
						break;
					case "website":
						m_website = objectDearchivation.DearchiveString();
						break;
					case "qq":
						m_qq = objectDearchivation.DearchiveString();
						break;
					case "msn":
						m_msn = objectDearchivation.DearchiveString();
						break;
					case "contactHID":
						m_contactHID = objectDearchivation.DearchiveLong();
						break;
					// Read with DearchiveBoolean, matching the ArchiveBoolean call in Serialize.
					case "friendShip":
						m_friendShip = objectDearchivation.DearchiveBoolean();
						break;
					case "location":
						m_location = objectDearchivation.DearchiveString();
						break;						
					case "constellation":
						m_constellation = objectDearchivation.DearchiveString();
						break;
					case "lastNamePy":
						m_lastNamePy = objectDearchivation.DearchiveString();
						break;
					default:
						objectDearchivation.DearchiveObject();
						break;
				}
			}

			return this;
		}
 
		#endregion
	}
}
