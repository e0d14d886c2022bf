/*
 * Client for the phonebook remote service, together with the serializable contact sync entry it
 * exchanges. PhonebookService makes the version, load, save, backup, restore and synchronize calls
 * through the inherited invoker and wraps failures with StandardizeException. ContactSyncentry
 * writes its fields to the Hessian archiver as name/value pairs and rebuilds them from pairs in
 * the same way.
 */
using System;
using Zalderex.Hessian.Client;
using Zalderex.Hessian.Client.Exception;
using Zalderex.Hessian.Client.Serialization;
using Zalderex.Product.Aldelor.Data;

namespace Zalderex.Product.Aldelor.Exoservice
{
    public class PhonebookService : AbstractService, IPhonebookService
    {
        public PhonebookService()
        {
            Initialize();
        }

        /// <summary>
        /// Uses the Phonebook URL plus the session ID, both read only at construction.
        /// </summary>
        private void Initialize()
        {
			Configurer configurer = (Configurer) Zalderex.Application.Configuration.Configurers["Exoservice"];
			string url = string.Format("{0};jsessionid={1}", configurer.GetURL("Phonebook"), Zalderex.Application.Session.ID);
            m_exoserviceInvoker = new ExoserviceInvoker(new Uri(url));
        }

        /// <summary>
        /// Each read of this property makes a remote call, and the reply is unboxed to int.
        /// </summary>
        public int Version
        {
            get
            {
                try
                {
                    MethodInformation methodInformation =
                        new MethodInformation("PhonebookExoservice", "getVersion", new object[] { },
                                              typeof (int));
                    return (int)m_exoserviceInvoker.Invoke(methodInformation);
                }
                catch (Exception exception)
                {
                    throw StandardizeException(exception);
                }
            }
        }
        
        public IPhonebook LoadPhonebook()
        {
            try
            {
                MethodInformation methodInformation =
                    new MethodInformation("PhonebookExoservice", "loadPhonebook", new object[] { },
                                          typeof (IPhonebook));
                return (IPhonebook) m_exoserviceInvoker.Invoke(methodInformation);
            }
            catch (Exception exception)
            {
                throw StandardizeException(exception);
            }
        }
        
        public int SavePhonebook(IPhonebook userPhonebook)
        {
            try
            {
                MethodInformation methodInformation =
                    new MethodInformation("PhonebookExoservice", "savePhonebook", new object[] {userPhonebook},
                                          typeof (void));
                return (int)m_exoserviceInvoker.Invoke(methodInformation);
            }
            catch (Exception exception)
            {
                throw StandardizeException(exception);
            }
        }

        public void BackupPhonebook()
        {
            try
            {
                MethodInformation methodInformation =
                    new MethodInformation("PhonebookExoservice", "backupPhonebook", new object[] { },
                                          typeof (void));
                m_exoserviceInvoker.Invoke(methodInformation);
            }
            catch (Exception exception)
            {
                throw StandardizeException(exception);
            }
        }
        
        public void RestorePhonebook()
        {
            try
            {
                MethodInformation methodInformation =
                    new MethodInformation("PhonebookExoservice", "restorePhonebook", new object[] { },
                                          typeof (void));
                m_exoserviceInvoker.Invoke(methodInformation);
            }
            catch (Exception exception)
            {
                throw StandardizeException(exception);
            }
        }
        
        /// <summary>
        /// Sends the local change set and returns the change set taken from the reply.
        /// </summary>
        public IPhonebookChange SynchronizePhonebook(IPhonebookChange phonebookChange)
        {
            try
            {
                MethodInformation methodInformation =
                    new MethodInformation("PhonebookExoservice", "synchronizePhonebook",
                                          new object[] {phonebookChange}, typeof (IPhonebookChange));
                return (IPhonebookChange) m_exoserviceInvoker.Invoke(methodInformation);
            }
            catch (Exception exception)
            {
                throw StandardizeException(exception);
            }
        }
    }
    
    /// <summary>
    /// A single contact change: an action of Add, Delete or Modify, with the new contact, the old
    /// contact or both.
    /// </summary>
    public class ContactSyncentry : IContactSyncentry, IHessianSerializer, IHessianDeserializer
    {
        private string m_actionFlag;
        private IContactInfo m_newContact;
        private IContactInfo m_oldContact;


        /// <summary>
        /// Leaves every field null for Deserialize to fill.
        /// </summary>
        public ContactSyncentry()
        {
        }

        public ContactSyncentry(string actionFlag, IContactInfo newContact, IContactInfo oldContact)
        {
            Assert(actionFlag, newContact, oldContact);
            m_actionFlag = actionFlag;
            m_newContact = newContact;
            m_oldContact = oldContact;
        }

        /// <summary>
        /// Checks, in debug builds only, which contacts each action needs: Add needs only the new
        /// one, Delete only the old one and Modify both. Any other action fails the check. Release
        /// builds skip all of these checks.
        /// </summary>
        private void Assert(string actionFlag, IContactInfo newContact, IContactInfo oldContact)
        {
            if (actionFlag == "Add")
            {
                System.Diagnostics.Debug.Assert(newContact != null && oldContact == null);
            }
            else if (actionFlag == "Delete")
            {
                System.Diagnostics.Debug.Assert(newContact == null && oldContact != null);
            }
            else if (actionFlag == "Modify")
            {
                System.Diagnostics.Debug.Assert(newContact != null && oldContact != null);
            }
            else
            {
                System.Diagnostics.Debug.Assert(false);
            }
        }

        #region Property

        /// <summary>
        /// Has no setter, so only the constructor or Deserialize sets it.
        /// </summary>
        public string Action
        {
            get { return m_actionFlag; }
        }

        public IContactInfo NewContact
        {
            get { return m_newContact; }
            set { m_newContact = value; }
        }

        public IContactInfo OldContact
        {
            get { return m_oldContact; }
            set { m_oldContact = value; }
        }

        #endregion

		/// <summary>
		/// Writes each set field as a name string followed by its value, and skips a null or empty
		/// action and any null contact. Example: a Delete entry writes action, Delete, oldContact
		/// and the contact object, and nothing for newContact.
		/// </summary>
		public void Serialize(Zalderex.Hessian.Client.Serialization.IObjectArchivation objectArchivation)
		{
			if (m_actionFlag != null && m_actionFlag != string.Empty)
			{
				objectArchivation.ArchiveString("action");
				objectArchivation.ArchiveString(m_actionFlag);
			}
			if (m_newContact != null)
			{
				objectArchivation.ArchiveString("newContact");
				objectArchivation.ArchiveObject(m_newContact);
			}
			if (m_oldContact != null)
			{
				objectArchivation.ArchiveString("oldContact");
				objectArchivation.ArchiveObject(m_oldContact);
			}
		}

		/// <summary>
		/// Reads name/value pairs in any order until the dearchiver reports the end. An ownerHID
		/// value is read as a long and discarded, while any other unknown name throws
		/// HessianException. Returns this same instance.
		/// </summary>
		public object Deserialize(Zalderex.Hessian.Client.Serialization.IObjectDearchivation objectDearchivation)
		{
			while(!objectDearchivation.Ends())
			{
				string name = objectDearchivation.DearchiveString();
				if (name == "action")
				{
            		m_actionFlag = objectDearchivation.DearchiveString();
				}
				else if (name == "newContact")
				{
					m_newContact = (IContactInfo) objectDearchivation.DearchiveObject();
				}
				else if (name == "oldContact")
				{
					m_oldContact = (IContactInfo) objectDearchivation.DearchiveObject();
				}
				else if (name == "ownerHID")
				{
					// Consumes the value so that the next name is read from the right position.
					objectDearchivation.DearchiveLong();
				}
				else
				{
					throw new Zalderex.Hessian.Client.Exception.HessianException("Data format is invalid.");
				}
			}
			return this;
		}
    }
}
