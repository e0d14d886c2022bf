/*
 * Wraps the Outlook object model to add, delete and read contacts. The constructor opens the
 * default Contacts folder, which Add and Delete search by first name, and creates the table that
 * GetAllContact fills. GetAllContact clears that table and walks the first store's folder tree
 * through the recursive GetFolderContacts, keying each kept contact by its EntryID. The table is
 * static, so every instance shares it, and an instance must be constructed before
 * GetFolderContacts can run.
 */
using System;
using Outlook = Microsoft.Office.Interop.Outlook;
using System.Collections;
using Zalderex.Product.Aldelor.Data;

namespace ElmeRen.ControlBase
{
    class OE11api
    {
        public OE11api()
        {
            // The COM application object is kept for CreateItem in Add and for the namespace
            // lookup in GetAllContact.
            application = new Outlook.ApplicationClass();
            Outlook.NameSpace ns = application.GetNamespace("MAPI");
            oeContactsFolder = ns.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderContacts);
            _oeContact = new Hashtable();
        }

        private static string EscapeFilterValue(string value)
        {
            // Doubles each single quote so the name fits inside the quoted filter that Find takes:
            // O'Neil becomes O''Neil. A null name becomes an empty string.
            return (value ?? "").Replace("'", "''");
        }

        public void Add(IContactInfo contact)
        {
            try
            {
                // Find gives the first item whose FirstName equals the name, or null; any match
                // means no new contact is created.
                Outlook.ContactItem item = oeContactsFolder.Items.Find(string.Format("[FirstName]='{0}'", EscapeFilterValue(contact.Name))) as Outlook.ContactItem;//搜索联系人中姓名【FirstName】是否存在【contact.Name】
                if (item == null)
                {
                    // CreateItem puts the new item in the default Contacts folder. Null fields
                    // below become empty strings, so Outlook is never handed null.
                    Outlook.ContactItem ci = (Outlook.ContactItem)application.CreateItem(Outlook.OlItemType.olContactItem);

                    ci.FirstName = contact.Name ?? "";
                    // DateTime.MinValue is treated as no birthday, so the Outlook field is left
                    // unset.
                    if (contact.Birthday != DateTime.MinValue)
                        ci.Birthday = contact.Birthday;
                    ci.CompanyName = contact.Organization ?? "";
                    ci.JobTitle = contact.Position ?? "";
                    ci.HomeAddress = contact.Location ?? "";
                    ci.MobileTelephoneNumber = contact.Phone ?? "";
                    ci.HomeTelephoneNumber = contact.HomePhone ?? "";
                    ci.WebPage = contact.Website ?? "";
                    ci.BusinessTelephoneNumber = contact.WorkPhone ?? "";
                    ci.IMAddress = contact.Msn ?? "";
                    ci.Email1Address = contact.Email ?? "";
                    // A skipped duplicate returns quietly; a failure in Find, CreateItem or Save
                    // throws "oe_item_add_error".
                    ci.Save();
                }
            }
            catch
            {
                throw new Exception("oe_item_add_error");
            }
        }

        public void Delete(IContactInfo contact)
        {
            try
            {
                // Only the first match is deleted, so other contacts with the same first name
                // stay. When nothing matches, the call does nothing and reports no error.
                Outlook.ContactItem item = oeContactsFolder.Items.Find(string.Format("[FirstName]='{0}'", EscapeFilterValue(contact.Name))) as Outlook.ContactItem;//搜索联系人中姓名【FirstName】是否存在【contact.Name】
                if (item != null)
                {
                    item.Delete();
                }
            }
            catch
            {
                throw new Exception("oe_item_delete_error");
            }
        }

        /// <summary>
        /// 读取自己MicroSoft Outlook中的通讯录
        /// </summary>
        public System.Collections.Hashtable GetAllContact()
        {
            // Clearing first means the result holds only this call's contacts. The returned object
            // is the shared table itself, so a later call also empties a table a caller still
            // holds.
            _oeContact.Clear();
            try
            {
                Outlook.NameSpace ns = application.GetNamespace("MAPI");               
                // Outlook collections are 1-based, so Folders[1] is the first top-level store;
                // folders in other stores are not read.
                GetFolderContacts(ns.Folders[1]);
            }
            catch
            {
                throw new Exception("oe_item_get_error");
            }                                          
            return _oeContact;
        }

        /// <summary>
        /// 读取Microsoft Outlook中联系人
        /// </summary>
        /// <param name="folder"></param>
        public static void GetFolderContacts(Outlook.MAPIFolder folder)
        {
            Zalderex.Product.Aldelor.Data.ContactInfo contactInfo = null;
            if (folder.DefaultItemType == Outlook.OlItemType.olContactItem)
            {
                // Items of another type, such as a distribution list, are passed over.
                foreach (object entry in folder.Items)
                {
                    Outlook.ContactItem item = entry as Outlook.ContactItem;
                    //必需有完整的姓名，以及联系方式（手机、商务电话、家庭电话）
                    if (item != null && (!(string.IsNullOrEmpty(item.FullName) && string.IsNullOrEmpty(item.LastName) && string.IsNullOrEmpty(item.FirstName))) &&
                        (!(string.IsNullOrEmpty(item.MobileTelephoneNumber) && string.IsNullOrEmpty(item.BusinessTelephoneNumber) && string.IsNullOrEmpty(item.HomeTelephoneNumber))))
                    {
                        contactInfo = new Zalderex.Product.Aldelor.Data.ContactInfo();
                        // The name falls back from FullName to LastName to FirstName. For example,
                        // an item with only LastName "Li" gets Name "Li".
                        if (!string.IsNullOrEmpty(item.FullName))
                        {
                            contactInfo.Name = item.FullName;
                        }
                        else if (!string.IsNullOrEmpty(item.LastName))
                        {
                            contactInfo.Name = item.LastName;
                        }
                        else
                        {
                            contactInfo.Name = item.FirstName;
                        }
                        contactInfo.Birthday = item.Birthday;
                        contactInfo.Email = item.Email1Address;
                        contactInfo.HomePhone = item.HomeTelephoneNumber;
                        contactInfo.Location = item.HomeAddress;
                        contactInfo.Msn = item.IMAddress;
                        contactInfo.Organization = item.CompanyName;
                        contactInfo.Phone = item.MobileTelephoneNumber;
                        // PhoneType is always mobilePhone, whichever of the three numbers let the
                        // item pass the filter.
                        contactInfo.PhoneType = "mobilePhone";
                        contactInfo.Position = item.JobTitle;
                        contactInfo.Website = item.WebPage;
                        contactInfo.WorkPhone = item.BusinessTelephoneNumber;
                        // Hashtable.Add throws when an EntryID is already present, and
                        // GetAllContact turns that into oe_item_get_error.
                        _oeContact.Add(item.EntryID, contactInfo);
                    }
                }
            }
            if (folder.Folders.Count > 0)
            {
                int i;
                for (i = 0; i < folder.Folders.Count; i++)
                {
                    // Subfolders are 1-based too, hence i + 1. Every subfolder is visited
                    // depth-first whatever its item type, and only contact folders add entries.
                    GetFolderContacts(folder.Folders[i + 1]);
                }
            }                   
        }

        private Outlook.Application application;


        private Outlook.MAPIFolder oeContactsFolder;//Microsoft Outlook联系人  

        /// <summary>
        /// This table is static and created by the constructor, so GetFolderContacts needs an
        /// instance to exist first.
        /// </summary>
        private static Hashtable _oeContact = null;
     
    }
}
