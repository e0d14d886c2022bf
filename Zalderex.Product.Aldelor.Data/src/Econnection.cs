/*
 * Holds one account entry (a type and value pair with a label, a binding flag and a serial number)
 * and moves it in and out of a Hessian key/value stream. Serialize writes a name string and then
 * its value for each field that is set. Deserialize reads those pairs back, in any order, until
 * the archive ends. Equals and GetHashCode treat two entries with the same account value and type
 * as the same, whatever their serial number, label or flag.
 */
using Zalderex.Hessian.Client.Serialization;

namespace Zalderex.Product.Aldelor.Data
{
	public interface IEconnection
	{
		long EconnectionSN { get; set; }
		string AccountType { get; set; }
		string AccountValue { get; set; }
		string Label { get; set; }
		bool BindingFlag { get; set; }
	}

	public class Econnection : IEconnection, IHessianSerializer, IHessianDeserializer
	{
		/// <summary>
		/// Zero means unset, and Serialize then writes no econnectionSN pair.
		/// </summary>
		private long m_econnectionSN;
		private string m_accountType;
		private string m_accountValue;

		private string m_accountLabel;
		private bool m_bindingFlag;

		public Econnection()
		{
		}

		/// <summary>
		/// Sets only type and value, leaving serial 0, label null and flag false, so Serialize
		/// writes just these two string pairs.
		/// </summary>
		public Econnection(string accountType, string accountValue)
		{
			m_accountType = accountType;
			m_accountValue = accountValue;
		}

		#region IEconnection Members

		public long EconnectionSN
		{
			get
			{
				return m_econnectionSN;
			}
			set
			{
				m_econnectionSN = value;
			}
		}

		public string AccountType
		{
			get
			{
				return m_accountType;
			}
			set
			{
				m_accountType = value;
			}
		}

		public string AccountValue
		{
			get
			{
				return m_accountValue;
			}
			set
			{
				m_accountValue = value;
			}
		}

		public string Label
		{
			get
			{
				return m_accountLabel;
			}
			set
			{
				m_accountLabel = value;
			}
		}

		public bool BindingFlag
		{
			get
			{
				return m_bindingFlag;
			}
			set
			{
				m_bindingFlag = value;
			}
		}

		#endregion

		#region IHessianSerializer 成员

		public void Serialize(IObjectArchivation objectArchivation)
		{
			// Fields holding 0, null, empty text or false are left out, so a reader keeps whatever
			// its own field already holds for them. Each name written here must match a branch in
			// Deserialize that reads the same value type.
			if (m_econnectionSN != 0)
			{
				objectArchivation.ArchiveString("econnectionSN");
				objectArchivation.ArchiveLong(m_econnectionSN);
			}

			if (m_accountType != null && m_accountType != string.Empty)
			{
				objectArchivation.ArchiveString("accountType");
				objectArchivation.ArchiveString(m_accountType);
			}

			if (m_accountValue != null && m_accountValue != string.Empty)
			{
				objectArchivation.ArchiveString("accountValue");
				objectArchivation.ArchiveString(m_accountValue);
			}

			if (m_accountLabel != null && m_accountLabel != string.Empty)
			{
				objectArchivation.ArchiveString("label");
				objectArchivation.ArchiveString(m_accountLabel);
			}

			if (m_bindingFlag)
			{
				objectArchivation.ArchiveString("bindingFlag");
				objectArchivation.ArchiveBoolean(m_bindingFlag);
			}
		}

		#endregion

		#region IHessianDeserializer 成员

		/// <summary>
		/// Reads until the archive ends. Keys outside the known set are read and discarded.
		/// </summary>
		public object Deserialize(IObjectDearchivation objectDearchivation)
		{
			while (!objectDearchivation.Ends())
			{
				string key = objectDearchivation.DearchiveString();

				// Names match exactly and case-sensitively. An ownerHID pair is read as a long and
				// dropped so that the next read starts at a name. Fields whose names never appear
				// keep their earlier values, since only what is read gets assigned.
				if (key == "econnectionSN") m_econnectionSN = objectDearchivation.DearchiveLong();
				else if (key == "accountType") m_accountType = objectDearchivation.DearchiveString();
				else if (key == "accountValue") m_accountValue = objectDearchivation.DearchiveString();
				else if (key == "label") m_accountLabel = objectDearchivation.DearchiveString();
				else if (key == "bindingFlag") m_bindingFlag = objectDearchivation.DearchiveBoolean();
				else if (key == "ownerHID") objectDearchivation.DearchiveLong();
				else objectDearchivation.DearchiveObject();
			}

			return this;
		}

		#endregion

		/// <summary>
		/// Duplicate check on account value and account type only. A field is compared when either
		/// side has text, so null and empty count as the same; label and binding flag are ignored.
		/// </summary>
		public bool Equals(Econnection econnection)
		{
			// The serial number is not compared either. Example: values "a" and "a" with types
			// null and "" are equal, because neither type has text and that check is skipped.
			if (econnection == null) return false;

			if (((AccountValue != null) && !(AccountValue == "")) || ((econnection.AccountValue != null) && !(econnection.AccountValue == "")))
				if (AccountValue != econnection.AccountValue) return false;

			if (((AccountType != null) && !(AccountType == "")) || ((econnection.AccountType != null) && !(econnection.AccountType == "")))
				if (AccountType != econnection.AccountType) return false;

			return true;
		}

		public override bool Equals(object obj)
		{
			if (obj is Econnection)
			{
				return Equals((Econnection)obj);
			}
			else
			{
				return false;
			}
		}

		public override int GetHashCode()
		{
			// Null and empty both add 0, matching Equals, so any two entries Equals calls equal
			// get the same hash.
			return (string.IsNullOrEmpty(AccountValue) ? 0 : AccountValue.GetHashCode())
				+ (string.IsNullOrEmpty(AccountType) ? 0 : AccountType.GetHashCode());
		}
	}
}
