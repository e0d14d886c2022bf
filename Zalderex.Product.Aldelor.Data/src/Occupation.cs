/*
 * Holds one job record (organization, department, position and title, plus a serial number) and
 * moves it through a Hessian key/value stream. Serialize writes a name and value for each set
 * field. Deserialize reads such pairs until the archive ends and throws on any name outside its
 * six known ones. Equals and GetHashCode match records on the four text fields only, treating null
 * and empty text as the same.
 */
using System;

using Zalderex.Hessian.Client.Serialization;

namespace Zalderex.Product.Aldelor.Data
{
	public interface IOccupation
	{
		long OccupationSN { get; set; }
		string Organization { get; set; }
		string Department { get; set; }
		string Position { get; set; }
		string Title { get; set; }
	}

	public class Occupation : IOccupation, IHessianSerializer, IHessianDeserializer
	{
		/// <summary>
		/// Zero means unset and is not written by Serialize.
		/// </summary>
		private long m_occupationSN;
		private string m_organizationText;
		private string m_departmentText;
		private string m_positionText;
		private string m_titleText;

		/// <summary>
		/// All fields start at their defaults: serial 0 and null text.
		/// </summary>
		public Occupation()
		{
		}

		#region IOccupation Members

		public long OccupationSN
		{
			get
			{
				return m_occupationSN;
			}
			set
			{
				m_occupationSN = value;
			}
		}

		public string Organization
		{
			get
			{
				return m_organizationText;
			}
			set
			{
				m_organizationText = value;
			}
		}

		public string Department
		{
			get
			{
				return m_departmentText;
			}
			set
			{
				m_departmentText = value;
			}
		}

		public string Position
		{
			get
			{
				return m_positionText;
			}
			set
			{
				m_positionText = value;
			}
		}

		public string Title
		{
			get
			{
				return m_titleText;
			}
			set
			{
				m_titleText = value;
			}
		}

		#endregion

		#region IHessianSerializer 成员

		public void Serialize(IObjectArchivation objectArchivation)
		{
			// Null or empty text and a zero serial are skipped, so a reader leaves those fields as
			// they were. Each name written here needs a matching branch in Deserialize, or reading
			// the record back throws.
			if (m_occupationSN != 0)
			{
				objectArchivation.ArchiveString("occupationSN");
				objectArchivation.ArchiveLong(m_occupationSN);
			}

			if (m_organizationText != null && m_organizationText != string.Empty)
			{
				objectArchivation.ArchiveString("organization");
				objectArchivation.ArchiveString(m_organizationText);
			}

			if (m_departmentText != null && m_departmentText != string.Empty)
			{
				objectArchivation.ArchiveString("department");
				objectArchivation.ArchiveString(m_departmentText);
			}

			if (m_positionText != null && m_positionText != string.Empty)
			{
				objectArchivation.ArchiveString("position");
				objectArchivation.ArchiveString(m_positionText);
			}

			if (m_titleText != null && m_titleText != string.Empty)
			{
				objectArchivation.ArchiveString("title");
				objectArchivation.ArchiveString(m_titleText);
			}
		}

		#endregion

		#region IHessianDeserializer 成员

		public object Deserialize(IObjectDearchivation objectDearchivation)
		{
			while (!objectDearchivation.Ends())
			{
				string key = objectDearchivation.DearchiveString();

				// Names match exactly and case-sensitively. An ownerHID pair is read as a long and
				// dropped. Any other unknown name throws HessianException, leaving the record
				// filled with whatever pairs were read before it.
				if (key == "occupationSN") m_occupationSN = objectDearchivation.DearchiveLong();
				else if (key == "organization") m_organizationText = objectDearchivation.DearchiveString();
				else if (key == "department") m_departmentText = objectDearchivation.DearchiveString();
				else if (key == "position") m_positionText = objectDearchivation.DearchiveString();
				else if (key == "title") m_titleText = objectDearchivation.DearchiveString();
				else if (key == "ownerHID") objectDearchivation.DearchiveLong();
				else throw new Zalderex.Hessian.Client.Exception.HessianException("Data format is invalid.");
			}

			return this;
		}

		#endregion

		/// <summary>
		/// Compares department, organization, position and title but ignores OccupationSN, so
		/// records with different serials and the same text are equal. Example: title "Lead"
		/// against null is compared and fails, while "" against null is skipped.
		/// </summary>
		public bool Equals(Occupation occupation)
		{
			if (occupation == null) return false;

			// A field is compared when either side has text, so null and empty count as the same.
			if (((Department != null) && !(Department == "")) || ((occupation.Department != null) && !(occupation.Department == "")))
				if (Department != occupation.Department) return false;

			if (((Organization != null) && !(Organization == "")) || ((occupation.Organization != null) && !(occupation.Organization == "")))
				if (Organization != occupation.Organization) return false;

			if (((Position != null) && !(Position == "")) || ((occupation.Position != null) && !(occupation.Position == "")))
				if (Position != occupation.Position) return false;

			if (((Title != null) && !(Title == "")) || ((occupation.Title != null) && !(occupation.Title == "")))
				if (Title != occupation.Title) return false;

			return true;
		}

		public override bool Equals(object obj)
		{
			if (obj is Occupation)
			{
				return Equals((Occupation)obj);
			}
			else
			{
				return false;
			}
		}


		public override int GetHashCode()
		{
			// Null and empty add 0, as Equals treats them alike, so records Equals calls equal
			// always hash the same.
			return (string.IsNullOrEmpty(this.m_departmentText) ? 0 : this.m_departmentText.GetHashCode())
				+ (string.IsNullOrEmpty(this.m_organizationText) ? 0 : this.m_organizationText.GetHashCode())
				+ (string.IsNullOrEmpty(this.m_positionText) ? 0 : this.m_positionText.GetHashCode())
				+ (string.IsNullOrEmpty(this.m_titleText) ? 0 : this.m_titleText.GetHashCode());
		}
	}
}
