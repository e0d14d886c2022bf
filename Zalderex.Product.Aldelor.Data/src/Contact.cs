/*
 * Holds one contact's details and moves them to and from a flat key/value stream through the
 * Hessian archive interfaces. Serialize writes the three ids unless they equal long.MinValue, each
 * string only when it has text, and the friendship flag and birthday on every call; Deserialize
 * reads pairs back until the stream ends. OwnerHID has no setter in the class or the interface. No
 * Equals or GetHashCode override is defined, so two Contact objects compare by reference.
 */
using System;

using Zalderex.Hessian.Client.Serialization;

namespace Zalderex.Product.Aldelor.Data
{
	/// <summary>
	/// OwnerHID is get-only here, so code working through the interface cannot assign it.
	/// </summary>
	public interface IContact
	{
		long OwnerHID { get; }

		long ContactSN { get; set; }

		long ContactHID { get; set; }

		string PhoneType { get; set; }

		string Position { get; set; }

		string Location { get; set; }

		string Organization { get; set; }

		string Constellation { get; set; }

		string Phone { get; set; }

		string Name { get; set; }

		DateTime Birthday { get; set; }

		bool FriendShip { get; set; }
	}

	/// <summary>
	/// Contact row with a single phone, carrying both its own serial number and the contact's id.
	/// </summary>
	public class Contact : IContact, IHessianSerializer, IHessianDeserializer
	{
		/// <summary>
		/// Starts at zero on a locally built Contact, and since zero is not long.MinValue,
		/// Serialize still sends ownerHID 0.
		/// </summary>
		private long m_ownerHID;
		private long m_contactSN;
		private string m_name;
		private string m_phone;
		private string m_phoneType;

		private string m_organization;
		private string m_position;
		/// <summary>
		/// Defaults to DateTime.MinValue; Deserialize replaces it only when a birthday key arrives.
		/// </summary>
		private DateTime m_birthday;
		private long m_contactHID;
		private bool m_friendShip;
		private string m_location;
		private string m_constellation;

		/// <summary>
		/// Leaves every field at its default: ids zero, strings null, flag false, birthday
		/// DateTime.MinValue.
		/// </summary>
		public Contact()
		{
		}

		#region IContact Members

		public long OwnerHID
		{
			get
			{
				return this.m_ownerHID;
			}
		}

		public long ContactSN
		{
			get
			{
				return this.m_contactSN;
			}
			set
			{
				this.m_contactSN = value;
			}
		}

		public long ContactHID
		{
			get
			{
				return this.m_contactHID;
			}
			set
			{
				this.m_contactHID = value;
			}
		}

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

		public string Position
		{
			get
			{
				return this.m_position;
			}
			set
			{
				this.m_position = value;
			}
		}

		public string Location
		{
			get
			{
				return this.m_location;
			}
			set
			{
				this.m_location = value;
			}
		}

		public string Organization
		{
			get
			{
				return this.m_organization;
			}
			set
			{
				this.m_organization = value;
			}
		}

		public string Constellation
		{
			get
			{
				return this.m_constellation;
			}
			set
			{
				this.m_constellation = value;
			}
		}

		public string Phone
		{
			get
			{
				return this.m_phone;
			}
			set
			{
				this.m_phone = value;
			}
		}

		public string Name
		{
			get
			{
				return this.m_name;
			}
			set
			{
				this.m_name = value;
			}
		}

		public DateTime Birthday
		{
			get
			{
				return this.m_birthday;
			}
			set
			{
				this.m_birthday = value;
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

		#endregion

		#region IHessianSerializer 成员

		/// <summary>
		/// For example, a new Contact with only Name "Ann" set writes six pairs in this order:
		/// ownerHID 0, contactSN 0, contactHID 0, name "Ann", friendShip false, birthday
		/// DateTime.MinValue.
		/// </summary>
		public void Serialize(IObjectArchivation objectArchivation)
		{
			// The ids are skipped only when they equal long.MinValue, so a default zero is still
			// written.
			if (m_ownerHID != long.MinValue)
			{
				objectArchivation.ArchiveString("ownerHID");
				objectArchivation.ArchiveLong(m_ownerHID);
			}

			if (m_contactSN != long.MinValue)
			{
				objectArchivation.ArchiveString("contactSN");
				objectArchivation.ArchiveLong(m_contactSN);
			}

			if (m_contactHID != long.MinValue)
			{
				objectArchivation.ArchiveString("contactHID");
				objectArchivation.ArchiveLong(m_contactHID);
			}

			// Strings use string.IsNullOrEmpty, so null and empty are both omitted and come back
			// as null in a fresh Contact.
			if (!string.IsNullOrEmpty(m_name))
			{
				objectArchivation.ArchiveString("name");
				objectArchivation.ArchiveString(m_name);
			}

			if (!string.IsNullOrEmpty(m_phone))
			{
				objectArchivation.ArchiveString("phone");
				objectArchivation.ArchiveString(m_phone);
			}

			if (!string.IsNullOrEmpty(m_phoneType))
			{
				objectArchivation.ArchiveString("phoneType");
				objectArchivation.ArchiveString(m_phoneType);
			}

			if (!string.IsNullOrEmpty(m_organization))
			{
				objectArchivation.ArchiveString("organization");
				objectArchivation.ArchiveString(m_organization);
			}

			if (!string.IsNullOrEmpty(m_position))
			{
				objectArchivation.ArchiveString("position");
				objectArchivation.ArchiveString(m_position);
			}

			if (!string.IsNullOrEmpty(m_location))
			{
				objectArchivation.ArchiveString("location");
				objectArchivation.ArchiveString(m_location);
			}

			if (!string.IsNullOrEmpty(m_constellation))
			{
				objectArchivation.ArchiveString("constellation");
				objectArchivation.ArchiveString(m_constellation);
			}

			// The friendship flag and birthday are always written, even when unset. An unset
			// birthday goes out as DateTime.MinValue.
			objectArchivation.ArchiveString("friendShip");
			// The boolean and time writes pair with DearchiveBoolean and DearchiveTime in
			// Deserialize, so the two sides must change together.
			objectArchivation.ArchiveBoolean(m_friendShip);

			objectArchivation.ArchiveString("birthday");
			objectArchivation.ArchiveTime(m_birthday);
		}

		#endregion

		#region IHessianDeserializer 成员

		/// <summary>
		/// This is the only place the read-only OwnerHID gets a value. Unknown keys are read and
		/// discarded.
		/// </summary>
		public object Deserialize(IObjectDearchivation objectDearchivation)
		{
			// Fields whose keys are absent keep their current values, so deserializing into a
			// Contact that already holds data mixes old and new values.
			while (!objectDearchivation.Ends())
			{
				string key = objectDearchivation.DearchiveString();

				// Here ownerHID is stored rather than skipped, and DearchiveObject consumes the
				// value of any other key so the next read starts at a key.
				if (key == "ownerHID") m_ownerHID = objectDearchivation.DearchiveLong();
				else if (key == "contactSN") m_contactSN = objectDearchivation.DearchiveLong();
				else if (key == "contactHID") m_contactHID = objectDearchivation.DearchiveLong();
				else if (key == "name") m_name = objectDearchivation.DearchiveString();
				else if (key == "phone") m_phone = objectDearchivation.DearchiveString();
				else if (key == "phoneType") m_phoneType = objectDearchivation.DearchiveString();
				else if (key == "organization") m_organization = objectDearchivation.DearchiveString();
				else if (key == "position") m_position = objectDearchivation.DearchiveString();
				else if (key == "location") m_location = objectDearchivation.DearchiveString();
				else if (key == "constellation") m_constellation = objectDearchivation.DearchiveString();
				else if (key == "birthday") m_birthday = objectDearchivation.DearchiveTime();
				else if (key == "friendShip") m_friendShip = objectDearchivation.DearchiveBoolean();
				else objectDearchivation.DearchiveObject();
			}

			// The filled instance itself is the result.
			return this;
		}

		#endregion
	}
}
