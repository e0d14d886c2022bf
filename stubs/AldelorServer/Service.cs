// Part of the stand-in for the Aldelor service (Exoservice and Robotservice), which cannot be had:
// its state in memory, seeded from an XML file, and what each call does with it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Zalderex.Product.Aldelor.Data;
using Zalderex.Product.Aldelor.Data.Robot;
using Zalderex.Product.Aldelor.Exoservice;

namespace AldelorServer
{
    public class Service
    {
        private List<Account> m_accounts = new List<Account>();
        private Robot m_robot = new Robot();
        private ChattingInfo m_notice;
        private Dictionary<string, object> m_sessions = new Dictionary<string, object>();
        private Dictionary<string, string> m_codes = new Dictionary<string, string>();
        private Random m_random = new Random();
        private long m_serial = 1000;
        private TextWriter m_log;

        public Service(string seedPath, TextWriter log)
        {
            m_log = log;
            XmlDocument seed = new XmlDocument();
            seed.Load(seedPath);
            foreach (XmlElement node in seed.DocumentElement.SelectNodes("account"))
            {
                Account account = NewAccount(node.GetAttribute("username"), node.GetAttribute("password"), node.GetAttribute("fullName"));
                account.PhoneNumber = node.GetAttribute("phone");
                account.Profile.Name = node.GetAttribute("profileName");
                account.Profile.Phone = account.PhoneNumber;
                account.Phones.Add(new Phone(account.PhoneNumber));
                foreach (XmlElement econnection in node.SelectNodes("econnection"))
                    account.Econnections.Add(new Econnection(econnection.GetAttribute("type"), econnection.GetAttribute("value")));
            }
            XmlElement robot = (XmlElement)seed.DocumentElement.SelectSingleNode("robot");
            m_robot.ID = robot.GetAttribute("id");
            m_robot.Password = robot.GetAttribute("password");
            foreach (XmlNode node in robot.SelectNodes("addition"))
                m_robot.Additions.Add(node.InnerText);
            foreach (XmlNode node in robot.SelectNodes("deletion"))
                m_robot.Deletions.Add(node.InnerText);
            foreach (XmlElement node in robot.SelectNodes("conversation"))
                m_robot.Conversations.Add(Chatting(node.GetAttribute("talker"), m_robot.ID, node.GetAttribute("message")));
            XmlNode notice = seed.DocumentElement.SelectSingleNode("notice");
            if (notice != null)
                m_notice = Chatting(m_robot.ID, null, notice.InnerText);
        }

        /// <summary>
        /// Answers one call to a service path such as "exoservice/Login"; a failure is thrown as
        /// the Exoservice exception that the client rebuilds from the fault.
        /// </summary>
        public object Call(string service, string method, string sessionID, object[] args)
        {
            lock (this)
            {
                string call = service + "." + method;
                switch (call)
                {
                    case "exoservice/Registration.isAvailable":
                        return Find((string)args[0]) == null;
                    case "exoservice/Registration.register":
                        Zalderex.Product.Aldelor.Data.Account registration = (Zalderex.Product.Aldelor.Data.Account)args[0];
                        if (string.IsNullOrEmpty(registration.Username) || Find(registration.Username) != null)
                            throw new RegistrationFailureException("用户名已被使用");
                        Account registered = NewAccount(registration.Username, registration.Password, registration.FullName);
                        registered.PhoneNumber = registration.PhoneNumber;
                        registered.Profile.Name = registration.FullName;
                        registered.Profile.Phone = registration.PhoneNumber;
                        return registered.OwnerHID;
                    case "exoservice/Login.login":
                        Zalderex.Product.Aldelor.Data.Account login = (Zalderex.Product.Aldelor.Data.Account)args[0];
                        Account found = Find(login.Username);
                        if (found == null || found.Password != login.Password)
                            throw new LoginFailureException("用户名或密码错误");
                        return NewSession(found);
                    case "robotservice/Login.login":
                        if ((string)args[0] != m_robot.ID || (string)args[1] != m_robot.Password)
                            throw new LoginFailureException("机器人帐号或密码错误");
                        return NewSession(m_robot);
                }
                object owner;
                if (sessionID == null || !m_sessions.TryGetValue(sessionID, out owner)
                    || (owner is Robot) != service.StartsWith("robotservice/"))
                    throw new SessionFailureException("会话无效,请重新登录");
                if (owner is Robot)
                    return CallRobot(call, args);
                return CallExoservice((Account)owner, sessionID, call, args);
            }
        }

        private object CallExoservice(Account account, string sessionID, string call, object[] args)
        {
            switch (call)
            {
                case "exoservice/Logout.logout":
                    m_sessions.Remove(sessionID);
                    return null;
                case "exoservice/Account.loadAccount":
                    return account;
                case "exoservice/Account.changeUsername":
                case "exoservice/Account.changePassword":
                    if ((string)args[1] != account.Password)
                        throw new LoginFailureException("密码错误");
                    if (call.EndsWith("changeUsername"))
                        account.Username = (string)args[2];
                    else
                        account.Password = (string)args[2];
                    return null;
                case "exoservice/Profiling.loadProfile":
                    Account profiled = m_accounts.Find(a => a.OwnerHID == (long)args[0]);
                    return profiled == null ? null : profiled.Profile;
                case "exoservice/Profiling.saveProfile":
                    account.Profile = (Profile)args[0];
                    account.Profile.OwnerHID = account.OwnerHID;
                    return null;
                case "exoservice/Miniblog.saveMiniblog":
                    Miniblog miniblog = (Miniblog)args[0];
                    miniblog.MiniblogSN = ++m_serial;
                    DateTime now = DateTime.Now;
                    miniblog.Timestamp = now.AddTicks(-(now.Ticks % TimeSpan.TicksPerMillisecond));
                    account.Miniblogs.Add(miniblog);
                    return null;
                case "exoservice/Miniblog.loadMiniblog":
                    Account blogger = m_accounts.Find(a => a.OwnerHID == (long)args[0]);
                    return (blogger == null || blogger.Miniblogs.Count == 0) ? null : blogger.Miniblogs[blogger.Miniblogs.Count - 1];
                case "exoservice/Miniblog.loadMiniblogs":
                    ArrayList miniblogs = new ArrayList();
                    foreach (Account other in m_accounts)
                        if (((IList)args[0]).Contains(other.OwnerHID))
                            miniblogs.AddRange(other.Miniblogs.FindAll(m => m.Timestamp > (DateTime)args[1]));
                    return miniblogs;
                case "exoservice/Phonebook.getVersion":
                    return account.Phonebook.Version;
                case "exoservice/Phonebook.loadPhonebook":
                    return account.Phonebook;
                case "exoservice/Phonebook.savePhonebook":
                    Phonebook saved = (Phonebook)args[0];
                    saved.Version = account.Phonebook.Version + 1;
                    saved.Timestamp = DateTime.Now;
                    account.Phonebook = saved;
                    return saved.Version;
                case "exoservice/Phonebook.backupPhonebook":
                    account.Backup = new Phonebook();
                    account.Backup.Contacts = new ArrayList(account.Phonebook.Contacts);
                    return null;
                case "exoservice/Phonebook.restorePhonebook":
                    if (account.Backup == null)
                        throw new BackupingFailureException("没有备份的电话簿");
                    account.Phonebook.Contacts = new ArrayList(account.Backup.Contacts);
                    account.Phonebook.Version++;
                    return null;
                case "exoservice/Phonebook.synchronizePhonebook":
                    return Synchronize(account, (PhonebookChange)args[0]);
                case "exoservice/Binding.sendValidationCode":
                    string number = ((Phone)args[0]).Number;
                    m_log.WriteLine("Text message to {0}: validation code {1}", number, NewCode(number));
                    return true;
                case "exoservice/Binding.validatePhone":
                    return NewCode(((Phone)args[0]).Number);
                case "exoservice/Binding.validateEconnection":
                    return NewCode(((Econnection)args[0]).AccountValue);
                case "exoservice/Binding.bindPhone":
                    string bound = ((Phone)args[0]).Number, code;
                    if (!m_codes.TryGetValue(bound, out code) || code != (string)args[1])
                        return false;
                    m_codes.Remove(bound);
                    if (FindPhone(account, bound) == null)
                        account.Phones.Add(new Phone(bound));
                    account.PhoneNumber = account.Profile.Phone = bound;
                    return true;
                case "exoservice/Binding.changePhone":
                    string oldNumber = ((Phone)args[0]).Number, newNumber = ((Phone)args[1]).Number;
                    if (oldNumber != account.PhoneNumber || string.IsNullOrEmpty(newNumber) || !IsDigits(newNumber))
                        return false;
                    account.Phones.Remove(FindPhone(account, oldNumber));
                    account.Phones.Add(new Phone(newNumber));
                    account.PhoneNumber = account.Profile.Phone = newNumber;
                    return true;
                case "exoservice/Binding.getPhones":
                    return Matching(account.Phones, (string)args[0], p => ((Phone)p).Number);
                case "exoservice/Binding.getEconnections":
                    return Matching(account.Econnections, (string)args[0], e => ((Econnection)e).AccountValue);
                case "exoservice/Binding.unbindPhone":
                    account.Phones.Remove(FindPhone(account, ((Phone)args[0]).Number));
                    return null;
                case "exoservice/Binding.unbindEconnection":
                    string value = ((Econnection)args[0]).AccountValue;
                    foreach (Econnection econnection in new ArrayList(account.Econnections))
                        if (econnection.AccountValue == value)
                            account.Econnections.Remove(econnection);
                    return null;
            }
            throw new UnclassifiedException("Unknown call " + call);
        }

        private object CallRobot(string call, object[] args)
        {
            switch (call)
            {
                case "robotservice/Pinning.pin":
                    return m_robot.ID;
                case "robotservice/Reporting.reportMiniblogs":
                    foreach (MiniblogInfo info in (IList)args[0])
                    {
                        m_robot.Signatures[info.AccountID] = info.Signature;
                        m_log.WriteLine("Signature of {0}: {1}", info.AccountID, info.Signature);
                    }
                    return null;
                case "robotservice/Reporting.reportConditions":
                    foreach (ConditionInfo info in (IList)args[0])
                    {
                        m_robot.Conditions[info.AccountID] = info.Condition;
                        m_log.WriteLine("Condition of {0}: {1}", info.AccountID, info.Condition);
                    }
                    return null;
                case "robotservice/Updating.getAdditions":
                    return Drain(m_robot.Additions);
                case "robotservice/Updating.getDeletions":
                    return Drain(m_robot.Deletions);
                case "robotservice/Updating.getConversations":
                    return Drain(m_robot.Conversations);
                case "robotservice/Chatting.chat":
                    ChattingInfo said = (ChattingInfo)args[0];
                    return Chatting(m_robot.ID, said.Talker, said.Message);
                case "robotservice/Chatting.getNotices":
                    return m_notice;
            }
            throw new UnclassifiedException("Unknown call " + call);
        }

        /// <summary>
        /// Applies each entry, raises the version, and answers with the server's contacts that the
        /// client did not send, or with none when the client already had the server's version.
        /// </summary>
        private PhonebookChange Synchronize(Account account, PhonebookChange change)
        {
            bool current = change.Version == account.Phonebook.Version;
            IList contacts = account.Phonebook.Contacts;
            List<long> sent = new List<long>();
            foreach (ContactSyncentry entry in change.ContactSyncentries)
            {
                IContactInfo old = entry.OldContact == null ? null : FindContact(contacts, entry.OldContact.ContactSN);
                if (entry.Action == "Add")
                {
                    entry.NewContact.ContactSN = ++m_serial;
                    entry.NewContact.OwnerHID = account.OwnerHID;
                    contacts.Add(entry.NewContact);
                }
                else if (old == null)
                    throw new SynchronizationFailureException("联系人不存在");
                else if (entry.Action == "Delete")
                    contacts.Remove(old);
                else
                {
                    entry.NewContact.ContactSN = old.ContactSN;
                    contacts[contacts.IndexOf(old)] = entry.NewContact;
                }
                sent.Add((entry.NewContact ?? entry.OldContact).ContactSN);
            }
            account.Phonebook.Version++;
            account.Phonebook.Timestamp = DateTime.Now;
            PhonebookChange reply = new PhonebookChange();
            reply.Version = account.Phonebook.Version;
            reply.Timestamp = account.Phonebook.Timestamp;
            foreach (IContactInfo contact in contacts)
                if (!current && !sent.Contains(contact.ContactSN))
                    reply.ContactSyncentries.Add(new ContactSyncentry("Add", contact, null));
            return reply;
        }

        private Account NewAccount(string username, string password, string fullName)
        {
            Account account = new Account();
            account.OwnerHID = ++m_serial;
            account.Username = username;
            account.Password = password;
            account.FullName = fullName;
            account.Profile.OwnerHID = account.OwnerHID;
            account.Phonebook.Version = 1;
            m_accounts.Add(account);
            return account;
        }

        private string NewSession(object owner)
        {
            string sessionID = Guid.NewGuid().ToString("N");
            m_sessions.Add(sessionID, owner);
            return sessionID;
        }

        private long NewCode(string target)
        {
            long code = m_random.Next(100000, 1000000);
            m_codes[target] = code.ToString();
            return code;
        }

        private Account Find(string username)
        {
            return m_accounts.Find(a => a.Username == username);
        }

        private static Phone FindPhone(Account account, string number)
        {
            foreach (Phone phone in account.Phones)
                if (phone.Number == number)
                    return phone;
            return null;
        }

        private static IContactInfo FindContact(IList contacts, long contactSN)
        {
            foreach (IContactInfo contact in contacts)
                if (contact.ContactSN == contactSN)
                    return contact;
            return null;
        }

        private static bool IsDigits(string text)
        {
            foreach (char c in text)
                if (!char.IsDigit(c))
                    return false;
            return true;
        }

        private static ArrayList Matching(IList items, string criteria, Func<object, string> text)
        {
            ArrayList result = new ArrayList();
            foreach (object item in items)
                if (string.IsNullOrEmpty(criteria) || (text(item) ?? "").Contains(criteria))
                    result.Add(item);
            return result;
        }

        private static ArrayList Drain(ArrayList pending)
        {
            ArrayList result = new ArrayList(pending);
            pending.Clear();
            return result;
        }

        private static ChattingInfo Chatting(string talker, string listener, string message)
        {
            ChattingInfo info = new ChattingInfo();
            info.Talker = talker;
            info.Listener = listener;
            info.Message = message;
            return info;
        }
    }
}
