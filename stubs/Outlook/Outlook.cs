// Stand-in for Microsoft.Office.Interop.Outlook: Outlook is a host program that is not here. Just
// the members OE11api uses; the contacts are held in memory, in one store shared by the process.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Microsoft.Office.Interop.Outlook
{
    public enum OlDefaultFolders
    {
        olFolderContacts = 10
    }

    public enum OlItemType
    {
        olMailItem = 0,
        olContactItem = 2
    }

    public class Application
    {
        /// <summary>
        /// The type argument is ignored in this stub; Outlook accepts only "MAPI".
        /// </summary>
        public NameSpace GetNamespace(string type)
        {
            return NameSpace.MAPI;
        }

        /// <summary>
        /// Every item type gives a ContactItem in this stub, unlike Outlook, which gives a MailItem
        /// for olMailItem.
        /// </summary>
        public object CreateItem(OlItemType itemType)
        {
            return new ContactItem();
        }
    }

    public class ApplicationClass : Application
    {
    }

    /// <summary>
    /// One store (Folders[1]) holding the default Contacts folder.
    /// </summary>
    public class NameSpace
    {
        internal static readonly NameSpace MAPI = new NameSpace();
        internal MAPIFolder ContactsFolder = new MAPIFolder(OlItemType.olContactItem);
        private Folders m_folders = new Folders();

        private NameSpace()
        {
            MAPIFolder store = new MAPIFolder(OlItemType.olMailItem);
            store.Folders.List.Add(ContactsFolder);
            m_folders.List.Add(store);
        }

        public Folders Folders
        {
            get { return m_folders; }
        }

        /// <summary>
        /// Any folder type gives the Contacts folder in this stub, unlike Outlook, which returns
        /// the folder asked for.
        /// </summary>
        public MAPIFolder GetDefaultFolder(OlDefaultFolders folderType)
        {
            return ContactsFolder;
        }
    }

    /// <summary>
    /// Folders, counted from 1 as Outlook's are.
    /// </summary>
    public class Folders
    {
        internal List<MAPIFolder> List = new List<MAPIFolder>();

        public int Count
        {
            get { return List.Count; }
        }

        /// <summary>
        /// Only a 1-based number works as the index here; Outlook also takes a folder name.
        /// </summary>
        public MAPIFolder this[object index]
        {
            get { return List[(int)index - 1]; }
        }
    }

    public class MAPIFolder
    {
        private OlItemType m_defaultItemType;
        private Items m_items = new Items();
        private Folders m_folders = new Folders();

        internal MAPIFolder(OlItemType defaultItemType)
        {
            m_defaultItemType = defaultItemType;
        }

        public OlItemType DefaultItemType
        {
            get { return m_defaultItemType; }
        }

        public Items Items
        {
            get { return m_items; }
        }

        public Folders Folders
        {
            get { return m_folders; }
        }
    }

    public class Items : IEnumerable
    {
        internal List<ContactItem> List = new List<ContactItem>();

        /// <summary>
        /// Understands the filter "[Field]='value'", with '' for a quote in the value; gives the
        /// first item whose field equals the value, or null.
        /// </summary>
        public object Find(string filter)
        {
            // Only one equality test is understood here; Outlook filters also take other
            // comparisons and And or Or.
            Match match = Regex.Match(filter, @"^\[(\w+)\]\s*=\s*'((?:[^']|'')*)'$");
            if (!match.Success)
                throw new ArgumentException("Condition is not valid.", "filter");
            string value = match.Groups[2].Value.Replace("''", "'");
            System.Reflection.PropertyInfo field = typeof(ContactItem).GetProperty(match.Groups[1].Value);
            if (field == null)
                throw new ArgumentException("Unknown property " + match.Groups[1].Value + ".", "filter");
            return List.Find(item => Convert.ToString(field.GetValue(item, null)) == value);
        }

        public IEnumerator GetEnumerator()
        {
            return new List<ContactItem>(List).GetEnumerator();
        }
    }

    /// <summary>
    /// A contact; Save puts a new one into the default Contacts folder with a new EntryID.
    /// </summary>
    public class ContactItem
    {
        private string m_entryID;

        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string FullName { get; set; }
        public DateTime Birthday { get; set; }
        public string CompanyName { get; set; }
        public string JobTitle { get; set; }
        public string HomeAddress { get; set; }
        public string MobileTelephoneNumber { get; set; }
        public string HomeTelephoneNumber { get; set; }
        public string BusinessTelephoneNumber { get; set; }
        public string WebPage { get; set; }
        public string IMAddress { get; set; }
        public string Email1Address { get; set; }

        public string EntryID
        {
            get { return m_entryID; }
        }

        public void Save()
        {
            if (m_entryID == null)
            {
                m_entryID = Guid.NewGuid().ToString("N").ToUpperInvariant();
                NameSpace.MAPI.ContactsFolder.Items.List.Add(this);
            }
        }

        public void Delete()
        {
            NameSpace.MAPI.ContactsFolder.Items.List.Remove(this);
        }
    }
}
