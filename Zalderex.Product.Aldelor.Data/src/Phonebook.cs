using System;
using System.Collections;
using Zalderex.Hessian.Client.Serialization;
using Zalderex.Hessian.Client.Exception;

namespace Zalderex.Product.Aldelor.Data
{
	/// <summary>
	/// Phonebook class. Global unique ID(HID) can identify a unique user. 
	/// Use this ID to retrieve/update user's phonebook data.
	/// </summary>
	public class Phonebook : IPhonebook, IHessianSerializer, IHessianDeserializer
	{
		#region Variable

		/// <summary>
		/// Contacts' details, and all contacts are stored in this ArrayList.
		/// </summary>
		private ArrayList m_userContacts;

		/// <summary>
		/// 电话本版本号。
		/// </summary>
		private int m_phonebookVersion;

		/// <summary>
		/// Updating time of the phonebook.
		/// </summary>
		private DateTime m_modificationTime;

		#endregion

		#region Construct or Destorys

		/// <summary>
		/// Public constructor, used to create an instance of phonebook.
		/// </summary>
		public Phonebook()
		{
			this.Initialize();
		}

		private void Initialize()
		{
			// Starts the contact list empty, so the Contacts getter and Serialize see no null on a
			// fresh instance.
			m_userContacts = new ArrayList();
		}

		#endregion

		#region Property

		/// <summary>
		/// Contact's list. If a contact is added, it is added to this list.
		/// If a contact is deleted, it is removed from this list.
		/// </summary>
		public IList Contacts
		{
			get
			{
				if( m_userContacts == null )
				{
					m_userContacts = new ArrayList();
				}
				return m_userContacts;
			}
			// Keeps the same list instance and replaces its contents, so references obtained
			// earlier see the new contacts. A null value throws.
			set
			{
				if( m_userContacts == null )
				{
					m_userContacts = new ArrayList();
				}

				m_userContacts.Clear();
				m_userContacts.AddRange( value );
			}
		}

		/// <summary>
		/// Version of the phonebook. Let client application and serive improve the speed.
		/// </summary>
		public int Version
		{
			get
			{
				return m_phonebookVersion;
			}
			set
			{
				m_phonebookVersion = value;
			}
		}

		/// <summary>
		/// Time for the phonebook to be modified. This value can assist Client and Serive to
		/// improve the communication speed.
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
			//列表。
			if( m_userContacts != null && m_userContacts.Count > 0 )
			{
				// Each contact is written by ArchiveList, so its element type must be one the
				// archiver can write.
				objectArchivation.ArchiveString("contacts");
				objectArchivation.ArchiveList( m_userContacts );
			}

			//整数。
			if( m_phonebookVersion != 0 )
			{
				// A version of 0 is treated as unset and is not sent. After a read, a missing key
				// leaves it at 0.
				objectArchivation.ArchiveString("version");
				objectArchivation.ArchiveInteger(m_phonebookVersion);
			}
			
			//日期。
			if( m_modificationTime != DateTime.MinValue )
			{
				objectArchivation.ArchiveString("timestamp");
				objectArchivation.ArchiveTime(m_modificationTime);
			}
		}
		
		#endregion

		#region IHessianDeserializer 成员

		public object Deserialize(IObjectDearchivation objectDearchivation)
		{
			//循环。
			while( objectDearchivation.Ends() == false)
			{
				//关键字。
				string key = objectDearchivation.DearchiveString();

				//判断。
				if( key == "contacts" )
				{
					// Replaces the list instance. Lists obtained earlier from Contacts are no
					// longer linked to this phonebook.
					m_userContacts = (ArrayList)objectDearchivation.DearchiveList();
				}
				else if( key == "version" )
				{
					m_phonebookVersion = objectDearchivation.DearchiveInteger();
				}
				else if( key == "timestamp" )
				{
					m_modificationTime = objectDearchivation.DearchiveTime();
				} 
				else if( key == "ownerHID" ) //忽略此项。
				{
					// The owner ID may arrive with the phonebook. It is read as a long and dropped
					// so that the next name lines up.
					objectDearchivation.DearchiveLong();
				}
				else
				{
					throw new HessianException("Data format is invalid.");
				}
			}

			return this;
		}

		#endregion
	}
}
