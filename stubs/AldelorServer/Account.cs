// Part of the stand-in for the Aldelor service, which cannot be had: one account as the
// stand-in keeps it, written to the client as the Account it reads.
using System.Collections;
using System.Collections.Generic;
using Zalderex.Hessian.Client.Serialization;
using Zalderex.Product.Aldelor.Data;

namespace AldelorServer
{
    public class Account : IHessianSerializer
    {
        public long OwnerHID;
        public string Username;
        public string Password;
        public string FullName;
        public string PhoneNumber;
        public Profile Profile = new Profile();
        public ArrayList Phones = new ArrayList();
        public ArrayList Econnections = new ArrayList();
        public Phonebook Phonebook = new Phonebook();
        public Phonebook Backup;
        public List<Miniblog> Miniblogs = new List<Miniblog>();

        public void Serialize(IObjectArchivation objectArchivation)
        {
            objectArchivation.ArchiveString("ownerHID");
            objectArchivation.ArchiveLong(OwnerHID);
            objectArchivation.ArchiveString("username");
            objectArchivation.ArchiveString(Username);
            objectArchivation.ArchiveString("fullName");
            objectArchivation.ArchiveString(FullName);
            objectArchivation.ArchiveString("phoneNumber");
            objectArchivation.ArchiveString(PhoneNumber);
            objectArchivation.ArchiveString("activated");
            objectArchivation.ArchiveBoolean(true);
        }
    }

    /// <summary>
    /// The robot: its password and what waits for it.
    /// </summary>
    public class Robot
    {
        public string ID;
        public string Password;
        public ArrayList Additions = new ArrayList();
        public ArrayList Deletions = new ArrayList();
        public ArrayList Conversations = new ArrayList();
        public Dictionary<string, string> Signatures = new Dictionary<string, string>();
        public Dictionary<string, string> Conditions = new Dictionary<string, string>();
    }
}
