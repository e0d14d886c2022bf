/*
 * Holds one user's profile and converts it to and from a keyed Hessian map. Serialize writes each
 * field as its name followed by its value. It skips a field that has no value: an owner HID of
 * long.MinValue, a birthday of DateTime.MinValue, a null or empty string, a null photo or address,
 * or an empty phone list. Deserialize reads name and value pairs until the source ends and assigns
 * each one to its field. The names written in Serialize must match the cases in Deserialize, so a
 * new field needs an entry in both.
 */
using System;
using System.IO;
using System.Drawing;
using System.Collections;
using System.Drawing.Imaging;
using Zalderex.Hessian.Client.Serialization;
using Zalderex.Hessian.Client.Exception;

namespace Zalderex.Product.Aldelor.Data
{
	/// <summary>
	/// It is a concrete class of IProfile.
	/// </summary>
	public class Profile : IProfile, IHessianSerializer, IHessianDeserializer
	{
		#region Variable

		/// <summary>
		/// Defaults to 0, not long.MinValue, so a new Profile still writes ownerHID with the value
		/// 0.
		/// </summary>
		private long m_ownerHID;

		private string m_name;

		private string m_nickName;

		/// <summary>
		/// default(DateTime) equals DateTime.MinValue, so a birthday that was never set is left out
		/// of the map.
		/// </summary>
		private DateTime m_birthday;

		private string m_gender;

		/// <summary>
		/// Sent as BMP bytes and rebuilt as a Bitmap on read, so the format the image was loaded
		/// from is not kept.
		/// </summary>
		private Image m_photo;

		/// <summary>
		/// Stays null until the getter, the setter or Deserialize fills it, and Serialize writes it
		/// only when it is not null.
		/// </summary>
		private IAddress m_workAddress;

		private IAddress m_homeAddress;

		private string m_notes;

		/// <summary>
		/// Created in Initialize, and Deserialize replaces it with the list it reads.
		/// </summary>
		private ArrayList m_phones;

		private string m_sSN;

		private string m_qq;

		private string m_msn;

		private string m_email;

		private string m_website;

		private string m_homePhone;

		private string m_workPhone;

		private string m_organization;

		private string m_position;

		private string m_phone;

		#endregion

		#region Construct of Destruct

		/// <summary>
		/// Public constructor, used to create an instance of Profile.
		/// </summary>
		public Profile()
		{
			// The phone list must exist before Phones or Serialize are used on a new instance.
			this.Initialize();
		}

		private void Initialize()
		{
			m_phones = new ArrayList();
		}

		#endregion

		#region Property

		/// <summary>
		/// Global unique ID(HID). HID can identify a unique user. 
		/// Use this ID to retrieve/update user's data. It is required when login.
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
		/// User's name.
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
		/// User's nick name.
		/// </summary>
		public string NickName
		{
			get
			{
				return m_nickName;
			}
			set
			{
				m_nickName = value;
			}
		}
		
		/// <summary>
		/// User's birthday.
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
		/// User's gender.
		/// </summary>
		public string Gender
		{
			get
			{
				return m_gender;
			}
			set
			{
				m_gender = value;
			}
		}

		/// <summary>
		/// User's photo.
		/// </summary>
		public Image Photo
		{
			get
			{
				return m_photo;
			}
			set
			{
				m_photo = value;
			}
		}

		/// <summary>
		/// User's work address.
		/// </summary>
		public IAddress WorkAddress
		{
			get
			{
				// Reading WorkAddress creates an empty Address as a side effect, so later
				// Serialize calls write workAddress even when every part of it is blank.
				if( m_workAddress == null )
				{
					m_workAddress = new Address();
				}

				return m_workAddress;
			}
			set
			{
				if( m_workAddress == null )
				{
					m_workAddress = new Address();
				}

				// The eight parts are copied into the held instance, not stored by reference.
				// Later changes to the caller's object do not reach this profile, and a null value
				// fails at the first property read.
				m_workAddress.Country = value.Country;
				m_workAddress.Province = value.Province;
				m_workAddress.City = value.City;
				m_workAddress.District = value.District;
				m_workAddress.Street = value.Street;
				m_workAddress.Building = value.Building;
				m_workAddress.Apartment = value.Apartment;
				m_workAddress.PostalCode = value.PostalCode;
			}
		}

		/// <summary>
		/// User's home address.
		/// </summary>
		public IAddress HomeAddress
		{
			get
			{
				if( m_homeAddress == null )
				{
					m_homeAddress = new Address();
				}

				return m_homeAddress;
			}
			set
			{
				if( m_homeAddress == null )
				{
					m_homeAddress = new Address();
				}

				// Same copy rule as WorkAddress: the held instance keeps its identity, and earlier
				// references from the getter see the new parts.
				m_homeAddress.Country = value.Country;
				m_homeAddress.Province = value.Province;
				m_homeAddress.City = value.City;
				m_homeAddress.District = value.District;
				m_homeAddress.Street = value.Street;
				m_homeAddress.Building = value.Building;
				m_homeAddress.Apartment = value.Apartment;
				m_homeAddress.PostalCode = value.PostalCode;
			}
		}
		
		/// <summary>
		/// The notes about the user.
		/// </summary>
		public string Notes
		{
			get
			{
				return m_notes;
			}
			set
			{
				m_notes = value;
			}
		}
		
		/// <summary>
		/// User's cell phone numbers.
		/// </summary>
		public IList Phones
		{
			get
			{
				if( m_phones == null )
				{
					m_phones = new ArrayList();
				}

				return m_phones;
			}
			set
			{
				if( m_phones == null )
				{
					m_phones = new ArrayList();
				}

				// Clear then AddRange refills the held list in place, so a list returned earlier
				// by the getter shows the new items. A null value makes AddRange throw.
				m_phones.Clear();
				m_phones.AddRange( value );
			}
		}
		
		/// <summary>
		/// User's social security number.
		/// </summary>
		public string SSN
		{
			get
			{
				return m_sSN;
			}
			set
			{
				m_sSN = value;
			}
		}

		/// <summary>
		/// Qq number.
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
		/// Msn number.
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
		/// Email address.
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
		/// Website.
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
		/// Home phone number.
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
		/// Work phone number.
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
		/// Organization that the user belongs to.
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
		/// The user's position at the organization.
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
		/// The default phone number that shows in information.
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
				// Only long.MinValue suppresses the field. For example, 0 and -1 are both written.
				objectArchivation.ArchiveString("ownerHID");
				objectArchivation.ArchiveLong(m_ownerHID);
			}

			//姓名。
			if( string.IsNullOrEmpty(m_name) == false )
			{
				objectArchivation.ArchiveString("name");
				objectArchivation.ArchiveString(m_name);
			}

			//昵称。
			if( string.IsNullOrEmpty(m_nickName) == false )
			{
				objectArchivation.ArchiveString("nickName");
				objectArchivation.ArchiveString(m_nickName);
			}

			//日期时间。
			if( m_birthday != DateTime.MinValue )
			{
				objectArchivation.ArchiveString("birthday");
				objectArchivation.ArchiveTime(m_birthday);
			}

			//性别。
			if( string.IsNullOrEmpty(m_gender) == false )
			{
				objectArchivation.ArchiveString("gender");
				objectArchivation.ArchiveString(m_gender);
			}

			//照片，将图片编码为数组。
			if( m_photo != null )
			{
				// The image is encoded as BMP into a memory buffer, and ToArray hands a byte copy
				// of that buffer to ArchiveBinary.
				MemoryStream ms = new MemoryStream();
				m_photo.Save( ms , ImageFormat.Bmp );
				objectArchivation.ArchiveString("photo");
				objectArchivation.ArchiveBinary(ms.ToArray());
			}
			
			//自定义类型，工作地址。
			if( m_workAddress != null )
			{
				// The address is written as a nested object, not as separate strings. On read it
				// comes back through DearchiveObject, and the type is resolved by the dearchiver
				// in use, such as DataDearchivation.ResolveType.
				objectArchivation.ArchiveString("workAddress");
				objectArchivation.ArchiveObject(m_workAddress);
			}

			//自定义类型，家庭地址。
			if( m_homeAddress != null )
			{
				objectArchivation.ArchiveString("homeAddress");
				objectArchivation.ArchiveObject(m_homeAddress);
			}

			//备注。
			if( string.IsNullOrEmpty(m_notes) == false )
			{
				objectArchivation.ArchiveString("notes");
				objectArchivation.ArchiveString(m_notes);
			}
				
			//电话号码。			
			if( m_phones != null && m_phones.Count > 0 )
			{
				objectArchivation.ArchiveString("phones");
				// An empty list is not written. A reader of that map keeps the empty list its
				// constructor created.
				objectArchivation.ArchiveList(m_phones);
			}

			//SSN.
			if( string.IsNullOrEmpty(m_sSN) == false )
			{
				objectArchivation.ArchiveString("sSN");
				objectArchivation.ArchiveString(m_sSN);
			}
			
			//QQ。
			if( string.IsNullOrEmpty(m_qq) == false )
			{
				objectArchivation.ArchiveString("qq");
				objectArchivation.ArchiveString(m_qq);
			}

			//Msn.
			if( string.IsNullOrEmpty(m_msn) == false )
			{
				objectArchivation.ArchiveString("msn");
				objectArchivation.ArchiveString(m_msn);
			}

			//Email。
			if( string.IsNullOrEmpty(m_email) == false )
			{
				objectArchivation.ArchiveString("email");
				objectArchivation.ArchiveString(m_email);
			}

			//网址。
			if( string.IsNullOrEmpty(m_website) == false )
			{
				objectArchivation.ArchiveString("website");
				objectArchivation.ArchiveString(m_website);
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

			//组织。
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

			//默认电话。
			if( string.IsNullOrEmpty(m_phone) == false )
			{
				objectArchivation.ArchiveString("phone");
				objectArchivation.ArchiveString(m_phone);
			}
		}

		#endregion

		#region IHessianDeserializer 成员

		public object Deserialize(IObjectDearchivation objectDearchivation)
		{
			// Fields whose names are absent from the map keep their current values. On a fresh
			// Profile these are the defaults, such as OwnerHID 0.
			while( objectDearchivation.Ends() == false )
			{
				string key = objectDearchivation.DearchiveString();
				switch( key )
				{
					case "ownerHID":
						m_ownerHID = objectDearchivation.DearchiveLong();
						break;
					case "name":
						m_name = objectDearchivation.DearchiveString();
						break;
					case "nickName":
						m_nickName = objectDearchivation.DearchiveString();
						break;
					case "birthday":
						m_birthday = objectDearchivation.DearchiveTime();
						break;
					case "gender":
						m_gender = objectDearchivation.DearchiveString();
						break;
					case "photo":
						// The stream wraps the received bytes and is not disposed here, because
						// the Bitmap reads its image from that stream.
						MemoryStream ms = new MemoryStream(objectDearchivation.DearchiveBinary());
						m_photo = new Bitmap(ms);
						break;
					case "workAddress":
						// DearchiveObject must return an object that implements IAddress, or the
						// cast throws InvalidCastException.
						m_workAddress = (IAddress)objectDearchivation.DearchiveObject();
						break;
					case "homeAddress":
						m_homeAddress = (IAddress)objectDearchivation.DearchiveObject();
						break;
					case "notes":
						m_notes = objectDearchivation.DearchiveString();
						break;
					case "phones":
						// Replaces the list created in Initialize. The object returned by
						// DearchiveList must be an ArrayList, or the cast throws.
						m_phones = (ArrayList)objectDearchivation.DearchiveList();
						break;
					case "sSN":
						m_sSN = objectDearchivation.DearchiveString();
						break;
					case "qq":
						m_qq = objectDearchivation.DearchiveString();
						break;
					case "msn":
						m_msn = objectDearchivation.DearchiveString();
						break;
					case "email":
						m_email = objectDearchivation.DearchiveString();
						break;
					case "website":
						m_website = objectDearchivation.DearchiveString();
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
					case "phone":
						m_phone = objectDearchivation.DearchiveString();
						break;
					// Any name without a case stops the read with HessianException. Fields read
					// before that point keep their new values. Account and ContactInfo instead
					// read and discard a value whose name they do not know.
					default:
						throw new HessianException("Data format is invalid.");
				}
			}

			// Returns the same instance it filled, so a caller holding the constructed object and
			// the return value has a single profile.
			return this;
		}
		#endregion
	}
}
