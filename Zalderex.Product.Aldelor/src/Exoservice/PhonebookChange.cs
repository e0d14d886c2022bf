using System;
using System.Collections;
using Zalderex.Hessian.Client.Serialization;
using Zalderex.Hessian.Client.Exception;

namespace Zalderex.Product.Aldelor.Exoservice
{
	/// <summary>
	/// <para>This class is designed to handle synchronization of phonebook.</para>
	/// </summary>
	public class PhonebookChange:IPhonebookChange,IHessianSerializer,IHessianDeserializer
	{
		private ArrayList m_contactSyncentries;
		private int m_phonebookVersion;
		private DateTime m_modificationTime;	
	
		/// <summary>
		/// <para>Constructs a <c>PhonebookChange</c>.</para>
		/// </summary>
		public PhonebookChange()
		{
			Initialize();
		}

		/// <summary>
		/// <para>Initializes the <c>PhonebookChange</c>.</para>
		/// </summary>
		private void Initialize()
		{
			// The list starts empty, so Serialize writes the entries tag on a new instance unless
			// deserialization has replaced the list with null.
			m_contactSyncentries=new ArrayList();
		}

		/// <summary>
		/// <para>The property to get contact synchronization entries.</para>
		/// </summary>
		public IList ContactSyncentries
		{
			get
			{
				return m_contactSyncentries;
			}
		}

		/// <summary>
		/// <para>The property to get or set phonebook version.</para>
		/// </summary>
		public int Version
		{
			get
			{
				return m_phonebookVersion;
			}
			set
			{
				m_phonebookVersion=value;
			}
		}

		/// <summary>
		/// <para>The property to get or set timestamp</para>
		/// </summary>
		public DateTime Timestamp
		{
			get
			{
				return m_modificationTime;
			}
			set
			{
				m_modificationTime=value;
			}
		}

		/// <summary>
		/// <para>Archives a object information.</para>
		/// </summary>
		/// <param name="objectArchivation">A specified <c>IObjectArchivation</c> to archive a object.</param>
		public void Serialize(IObjectArchivation objectArchivation)
		{
			// Fields are written as tag-name and value pairs; Deserialize matches these same tag
			// strings, so a name changed on one side must change on the other.
			objectArchivation.ArchiveString("version");
			objectArchivation.ArchiveInteger(m_phonebookVersion);
			objectArchivation.ArchiveString("timestamp");
			objectArchivation.ArchiveObject(m_modificationTime);
			// When the list is null the tag is skipped entirely rather than sent as a null value.
			if(m_contactSyncentries!=null)
			{
				objectArchivation.ArchiveString("contactSyncentries");
				objectArchivation.ArchiveObject(m_contactSyncentries);
			}
		}

		/// <summary>
		/// <para>Dearchives a object information.</para>
		/// </summary>
		/// <param name="objectDearchivation">A specified <c>IObjectDearchivation</c> to dearchive a object.</param>
		/// <returns>A <c>PhonebookChange</c>.</returns>
		public object Deserialize(IObjectDearchivation objectDearchivation)
		{
			// Tags may arrive in any order; a tag that never arrives leaves the field at its
			// current value.
			while(!objectDearchivation.Ends())
			{
				string tagName=objectDearchivation.DearchiveString();
				if(tagName=="version")
				{
					m_phonebookVersion=objectDearchivation.DearchiveInteger();
				}
				else if(tagName=="timestamp")
				{
					m_modificationTime=objectDearchivation.DearchiveTime();
				}
				else if(tagName=="contactSyncentries")
				{
					// The cast requires the server to send the entries as an ArrayList; any other
					// list type throws InvalidCastException. A null value would make
					// ContactSyncentries return null.
					m_contactSyncentries=(ArrayList)objectDearchivation.DearchiveObject();
				}
				else if(tagName=="ownerHID")
				{
					// Skips the owner's ID.
					objectDearchivation.DearchiveLong();
				}
				else
				{
					// Any unknown tag aborts the whole read, so a new field on the server side
					// breaks deserialization until a case is added here.
					throw new HessianException("Data format is invalid.");
				}
			}
			// The same instance is filled and returned, so deserializing into a used object
			// overwrites its fields.
			return this;
		}
	}
}
