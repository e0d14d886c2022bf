/*
 * Holds the parts of a postal address and converts them to and from a flat stream of key/value
 * pairs through the Hessian archive interfaces. Serialize writes a key string and then its value
 * for each part that is set, and Deserialize reads such pairs back into the same fields until the
 * stream ends, so both sides must agree on key names and value types. Equals and GetHashCode treat
 * two addresses as the same when their non-empty text parts match, leaving the serial number out,
 * so the two stay consistent for hash-based collections.
 */
using Zalderex.Hessian.Client.Serialization;

namespace Zalderex.Product.Aldelor.Data
{
	/// <summary>
	/// Property contract shared by callers and Address; it carries no serialization or equality
	/// rules of its own.
	/// </summary>
	public interface IAddress
	{
		long AddressSN { get; set; }
		string Country { get; set; }
		string Province { get; set; }
		string City { get; set; }
		string District { get; set; }
		string Street { get; set; }
		string Building { get; set; }
		string Apartment { get; set; }
		string PostalCode { get; set; }
	}

	/// <summary>
	/// Postal address entry, used for both the work and home address of a profile.
	/// </summary>
	public class Address : IAddress, IHessianSerializer, IHessianDeserializer
	{
		/// <summary>
		/// Zero doubles as "not set": Serialize leaves it out, and Deserialize leaves it at zero
		/// when no addressSN key arrives, so a zero survives a round trip.
		/// </summary>
		private long m_addressSN;
		private string m_countryText;
		private string m_provinceText;
		private string m_cityText;
		private string m_districtText;
		private string m_streetText;
		private string m_buildingText;
		private string m_apartmentText;
		private string m_postalCode;

		public Address()
		{
		}

		#region IAddress 成员

		public long AddressSN
		{
			get
			{
				return m_addressSN;
			}
			set
			{
				m_addressSN = value;
			}
		}

		public string Country
		{
			get
			{
				return m_countryText;
			}
			set
			{
				m_countryText = value;
			}
		}

		public string Province
		{
			get
			{
				return m_provinceText;
			}
			set
			{
				m_provinceText = value;
			}
		}

		public string City
		{
			get
			{
				return m_cityText;
			}
			set
			{
				m_cityText = value;
			}
		}

		public string District
		{
			get
			{
				return m_districtText;
			}
			set
			{
				m_districtText = value;
			}
		}

		public string Street
		{
			get
			{
				return m_streetText;
			}
			set
			{
				m_streetText = value;
			}
		}

		public string Building
		{
			get
			{
				return m_buildingText;
			}
			set
			{
				m_buildingText = value;
			}
		}

		public string Apartment
		{
			get
			{
				return m_apartmentText;
			}
			set
			{
				m_apartmentText = value;
			}
		}

		public string PostalCode
		{
			get
			{
				return m_postalCode;
			}
			set
			{
				m_postalCode = value;
			}
		}

		#endregion

		#region IHessianSerializer 成员

		/// <summary>
		/// Writes each non-empty part as a key/value pair. A zero serial number and null or empty
		/// parts are omitted.
		/// </summary>
		public void Serialize(IObjectArchivation objectArchivation)
		{
			// A freshly constructed Address writes nothing at all, since every field starts at
			// zero or null.
			if (m_addressSN != 0)
			{
				objectArchivation.ArchiveString("addressSN");
				objectArchivation.ArchiveLong(m_addressSN);
			}

			// Null and empty are both skipped, so a reader cannot tell them apart; after
			// Deserialize into a new Address such a part is null.
			if (m_countryText != null && m_countryText != string.Empty)
			{
				objectArchivation.ArchiveString("country");
				objectArchivation.ArchiveString(m_countryText);
			}

			if (m_provinceText != null && m_provinceText != string.Empty)
			{
				objectArchivation.ArchiveString("province");
				objectArchivation.ArchiveString(m_provinceText);
			}

			if (m_cityText != null && m_cityText != string.Empty)
			{
				objectArchivation.ArchiveString("city");
				objectArchivation.ArchiveString(m_cityText);
			}

			if (m_districtText != null && m_districtText != string.Empty)
			{
				objectArchivation.ArchiveString("district");
				objectArchivation.ArchiveString(m_districtText);
			}

			if (m_streetText != null && m_streetText != string.Empty)
			{
				objectArchivation.ArchiveString("street");
				objectArchivation.ArchiveString(m_streetText);
			}

			if (m_buildingText != null && m_buildingText != string.Empty)
			{
				objectArchivation.ArchiveString("building");
				objectArchivation.ArchiveString(m_buildingText);
			}

			if (m_apartmentText != null && m_apartmentText != string.Empty)
			{
				objectArchivation.ArchiveString("apartment");
				objectArchivation.ArchiveString(m_apartmentText);
			}

			if (m_postalCode != null && m_postalCode != string.Empty)
			{
				objectArchivation.ArchiveString("postalCode");
				objectArchivation.ArchiveString(m_postalCode);
			}
		}

		#endregion

		#region IHessianDeserializer 成员

		/// <summary>
		/// Reads key/value pairs until the end. The owner id and other unknown keys are read and
		/// discarded.
		/// </summary>
		public object Deserialize(IObjectDearchivation objectDearchivation)
		{
			// Only keys present in the stream overwrite fields, so calling this on an Address that
			// already holds values keeps any part the stream omits.
			while (!objectDearchivation.Ends())
			{
				// Each value is read with the call that matches how Serialize writes it, addressSN
				// as a long and every other known part as a string.
				string key = objectDearchivation.DearchiveString();

				// Reading the value even for ownerHID and unrecognised keys, with DearchiveLong or
				// DearchiveObject, keeps the next DearchiveString positioned on a key.
				if (key == "addressSN") m_addressSN = objectDearchivation.DearchiveLong();
				else if (key == "country") m_countryText = objectDearchivation.DearchiveString();
				else if (key == "province") m_provinceText = objectDearchivation.DearchiveString();
				else if (key == "city") m_cityText = objectDearchivation.DearchiveString();
				else if (key == "district") m_districtText = objectDearchivation.DearchiveString();
				else if (key == "street") m_streetText = objectDearchivation.DearchiveString();
				else if (key == "building") m_buildingText = objectDearchivation.DearchiveString();
				else if (key == "apartment") m_apartmentText = objectDearchivation.DearchiveString();
				else if (key == "postalCode") m_postalCode = objectDearchivation.DearchiveString();
				else if (key == "ownerHID") objectDearchivation.DearchiveLong();
				else objectDearchivation.DearchiveObject();
			}

			// Returning this lets the caller use the deserializer itself as the resulting object.
			return this;
		}

		#endregion

		/// <summary>
		/// Routes typed arguments to the field-by-field comparison. Anything that is not an Address
		/// is unequal.
		/// </summary>
		public override bool Equals(object obj)
		{
			// A null obj fails the type test and yields false.
			if (obj is Address)
			{
				return Equals((Address)obj);
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Duplicate check over every text part. A part is compared when either side has text, so
		/// null and empty count as the same, and "Main St" with no city differs from "Main St" in
		/// a city.
		/// </summary>
		public bool Equals(Address address)
		{
			if (address == null) return false;

			// String == here is ordinal and case-sensitive, so "3B" against "3b" returns false;
			// AddressSN is never compared, so copies with different serial numbers can still be
			// equal.
			if (((Apartment != null) && !(Apartment == "")) || ((address.Apartment != null) && !(address.Apartment == "")))
				if (Apartment != address.Apartment) return false;

			if (((Building != null) && !(Building == "")) || ((address.Building != null) && !(address.Building == "")))
				if (Building != address.Building) return false;

			if (((City != null) && !(City == "")) || ((address.City != null) && !(address.City == "")))
				if (City != address.City) return false;

			if (((Country != null) && !(Country == "")) || ((address.Country != null) && !(address.Country == "")))
				if (Country != address.Country) return false;

			if (((District != null) && !(District == "")) || ((address.District != null) && !(address.District == "")))
				if (District != address.District) return false;

			if (((PostalCode != null) && !(PostalCode == "")) || ((address.PostalCode != null) && !(address.PostalCode == "")))
				if (PostalCode != address.PostalCode) return false;

			if (((Province != null) && !(Province == "")) || ((address.Province != null) && !(address.Province == "")))
				if (Province != address.Province) return false;

			if (((Street != null) && !(Street == "")) || ((address.Street != null) && !(address.Street == "")))
				if (Street != address.Street) return false;

			// Reached only when every part with text on either side matched, so two all-blank
			// addresses are equal.
			return true;
		}

		/// <summary>
		/// Sums the hashes of the parts that Equals compares.
		/// </summary>
		public override int GetHashCode()
		{
			// Null and empty both add zero, matching how Equals treats them, so equal addresses
			// get equal hashes. Because it is a plain sum, swapped parts such as City "A" with
			// Street "B" and City "B" with Street "A" hash alike while still comparing unequal.
			return (string.IsNullOrEmpty(Apartment) ? 0 : Apartment.GetHashCode())
				+ (string.IsNullOrEmpty(Building) ? 0 : Building.GetHashCode())
				+ (string.IsNullOrEmpty(City) ? 0 : City.GetHashCode())
				+ (string.IsNullOrEmpty(Country) ? 0 : Country.GetHashCode())
				+ (string.IsNullOrEmpty(District) ? 0 : District.GetHashCode())
				+ (string.IsNullOrEmpty(PostalCode) ? 0 : PostalCode.GetHashCode())
				+ (string.IsNullOrEmpty(Province) ? 0 : Province.GetHashCode())
				+ (string.IsNullOrEmpty(Street) ? 0 : Street.GetHashCode());
		}
	}
}
