/*
 * Holds one phone number split into country code, area code, number and extension, with a type,
 * label and serial number, and moves it through a Hessian key/value stream. Serialize writes a
 * name and value for each set field, and Deserialize reads pairs back until the archive ends.
 * ToString builds a display form from the code and number parts. Equals and GetHashCode match
 * phones on number and type alone.
 */
using System;

using Zalderex.Hessian.Client.Serialization;

namespace Zalderex.Product.Aldelor.Data
{
	public interface IPhone
	{
		long PhoneSN { get; set; }
		string Type { get; set; }
		string Label { get; set; }
		string CountryCode { get; set; }
		string AreaCode { get; set; }
		string Number { get; set; }
		string Extension { get; set; }
	}

	public class Phone : IPhone, IHessianSerializer, IHessianDeserializer
	{
		private long m_phoneSN;
		private string m_phoneType;
		private string m_phoneLabel;
		private string m_countryCode;
		private string m_areaCode;
		private string m_phoneNumber;
		private string m_phoneExtension;

		/// <summary>
		/// Starts with an empty number rather than null.
		/// </summary>
		public Phone()
			: this(string.Empty)
		{
		}

		public Phone(string phoneNumber)
		{
			Initialize(phoneNumber);
		}

		/// <summary>
		/// Sets the number to the argument and the extension, country code and area code to empty
		/// text; type and label stay null and the serial stays 0.
		/// </summary>
		private void Initialize(string phoneNumber)
		{
			this.m_phoneNumber = phoneNumber;

			this.m_phoneExtension = string.Empty;

			this.m_countryCode = string.Empty;

			this.m_areaCode = string.Empty;
		}

		#region IPhone 成员

		public long PhoneSN
		{
			get
			{
				return this.m_phoneSN;
			}
			set
			{
				this.m_phoneSN = value;
			}
		}

		public string Type
		{
			get
			{
				return this.m_phoneType;
			}
			set
			{
				this.m_phoneType = value;
			}
		}

		public string Label
		{
			get
			{
				return this.m_phoneLabel;
			}
			set
			{
				this.m_phoneLabel = value;
			}
		}

		public string CountryCode
		{
			get
			{
				return this.m_countryCode;
			}
			set
			{
				this.m_countryCode = value;
			}
		}

		public string AreaCode
		{
			get
			{
				return this.m_areaCode;
			}
			set
			{
				this.m_areaCode = value;
			}
		}

		public string Number
		{
			get
			{
				return this.m_phoneNumber;
			}
			set
			{
				this.m_phoneNumber = value;
			}
		}

		public string Extension
		{
			get
			{
				return this.m_phoneExtension;
			}
			set
			{
				this.m_phoneExtension = value;
			}
		}

		#endregion

		public override string ToString()
		{
			// Each part is added only when it has text. Example: country "44", area "20", number
			// "5550100" and extension "12" give "(44)(20) 5550100 x 12". With no codes the number
			// keeps its leading space, giving " 5550100", and a phone with no parts gives empty
			// text. Type and label are never shown.
			string text = string.Empty;

			if (this.m_countryCode != null && this.m_countryCode != string.Empty)
			{
				text = string.Format("({0})", this.m_countryCode);
			}

			if (this.m_areaCode != null && this.m_areaCode != string.Empty)
			{
				text += string.Format("({0})", this.m_areaCode);
			}

			if (this.m_phoneNumber != null && this.m_phoneNumber != string.Empty)
			{
				text += string.Format(" {0}", this.m_phoneNumber);
			}

			if (this.m_phoneExtension != null && this.m_phoneExtension != string.Empty)
			{
				text += string.Format(" x {0}", this.m_phoneExtension);
			}

			return text;
		}

		#region IHessianSerializer 成员

		public void Serialize(IObjectArchivation objectArchivation)
		{
			// Zero, null and empty fields are omitted, so the empty extension and codes set by
			// either constructor are not written until they get values. Each name here must match
			// a Deserialize branch that reads the same value type.
			if (m_phoneSN != 0)
			{
				objectArchivation.ArchiveString("phoneSN");
				objectArchivation.ArchiveLong(m_phoneSN);
			}

			if (m_phoneType != null && m_phoneType != string.Empty)
			{
				objectArchivation.ArchiveString("type");
				objectArchivation.ArchiveString(m_phoneType);
			}


			if (m_phoneLabel != null && m_phoneLabel != string.Empty)
			{
				objectArchivation.ArchiveString("label");
				objectArchivation.ArchiveString(m_phoneLabel);
			}

			if (m_countryCode != null && m_countryCode != string.Empty)
			{
				objectArchivation.ArchiveString("countryCode");
				objectArchivation.ArchiveString(m_countryCode);
			}

			if (m_areaCode != null && m_areaCode != string.Empty)
			{
				objectArchivation.ArchiveString("areaCode");
				objectArchivation.ArchiveString(m_areaCode);
			}

			if (m_phoneNumber != null && m_phoneNumber != string.Empty)
			{
				objectArchivation.ArchiveString("number");
				objectArchivation.ArchiveString(m_phoneNumber);
			}

			if (m_phoneExtension != null && m_phoneExtension != string.Empty)
			{
				objectArchivation.ArchiveString("extension");
				objectArchivation.ArchiveString(m_phoneExtension);
			}
		}

		#endregion

		#region IHessianDeserializer 成员

		/// <summary>
		/// Unknown keys are skipped together with their value.
		/// </summary>
		public object Deserialize(IObjectDearchivation objectDearchivation)
		{
			while (!objectDearchivation.Ends())
			{
				string key = objectDearchivation.DearchiveString();

				// Names match exactly and case-sensitively, and an ownerHID pair is read as a long
				// and dropped. Fields whose names are absent keep their current values, such as
				// the empty codes set by the constructor.
				if (key == "phoneSN") m_phoneSN = objectDearchivation.DearchiveLong();
				else if (key == "type") m_phoneType = objectDearchivation.DearchiveString();
				else if (key == "label") m_phoneLabel = objectDearchivation.DearchiveString();
				else if (key == "countryCode") m_countryCode = objectDearchivation.DearchiveString();
				else if (key == "areaCode") m_areaCode = objectDearchivation.DearchiveString();
				else if (key == "number") m_phoneNumber = objectDearchivation.DearchiveString();
				else if (key == "extension") m_phoneExtension = objectDearchivation.DearchiveString();
				else if (key == "ownerHID") objectDearchivation.DearchiveLong();
				else objectDearchivation.DearchiveObject();
			}

			return this;
		}

		#endregion

		/// <summary>
		/// Compares only number and type, ignoring serial, label, codes and extension, so two
		/// phones with number "5550100" and type "work" are equal even if their area codes differ.
		/// Example: number "" against null is skipped, but "5550100" against null returns false.
		/// </summary>
		public bool Equals(Phone phone)
		{
			if (phone == null)
			{
				return false;
			}

			// A field is compared when either side has text, so null and empty count as the same.
			if (((Number != null) && !(Number == "")) || ((phone.Number != null) && !(phone.Number == "")))
				if (Number != phone.Number)
				{
					return false;
				}

			if (((Type != null) && !(Type == "")) || ((phone.Type != null) && !(phone.Type == "")))
				if (Type != phone.Type)
				{
					return false;
				}

			return true;
		}

		public override bool Equals(object obj)
		{
			if (obj is Phone)
			{
				return Equals((Phone)obj);
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Sums the hashes of the number and the type, which Equals compares.
		/// </summary>
		public override int GetHashCode()
		{
			// Null and empty both add 0, matching Equals, so phones Equals calls equal share a
			// hash.
			return (string.IsNullOrEmpty(Number) ? 0 : Number.GetHashCode())
				+ (string.IsNullOrEmpty(Type) ? 0 : Type.GetHashCode());
		}
	}
}
