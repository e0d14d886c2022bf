using System;
using System.Collections;
using System.Drawing;
using Xunit;
using Zalderex.Application;
using Zalderex.Product.Aldelor.Data;
using Zalderex.Product.Aldelor.Data.Robot;
using Zalderex.Product.Aldelor.Exoservice;
using Robotservice = Zalderex.Product.Aldelor.Robotservice;

namespace BackEnd.Tests
{
    /// <summary>
    /// Each Exoservice and Robotservice client of 006 against the service stand-in.
    /// </summary>
    public class ServiceTests
    {
        [Fact]
        public void RegistrationRefusesTakenName()
        {
            // The name is free before Register and taken afterwards. Registering the same account
            // again throws instead of creating a duplicate.
            ServiceStandIn.Configure();
            RegistrationService registration = new RegistrationService();
            Assert.True(registration.IsAvailable("newcomer"));
            Account account = new Account();
            account.Username = "newcomer";
            account.Password = "pw";
            account.PhoneNumber = "13611112222";
            long ownerHID = registration.Register(account);
            // Logging in sets Session.ID, and the profile load then runs under it. The phone given
            // at registration comes back as the profile's Phone.
            Session.ID = new LoginService().Login(account);
            Assert.Equal("13611112222", ((Profile)new ProfilingService().LoadProfile(ownerHID)).Phone);
            Assert.False(registration.IsAvailable("newcomer"));
            Assert.Throws<RegistrationFailureException>(() => registration.Register(account));
        }

        [Fact]
        public void LoginLogoutAndSessionEnd()
        {
            ServiceStandIn.Configure();
            Account account = new Account();
            account.Username = "zhangsan";
            account.Password = "wrong";
            // A wrong password for the seeded account throws, and the exception names the service
            // that failed.
            LoginFailureException failure = Assert.Throws<LoginFailureException>(() => new LoginService().Login(account));
            Assert.Equal("LoginService", failure.ServiceName);

            account.Password = "secret";
            Session.ID = new LoginService().Login(account);
            Account loaded = (Account)new AccountService().LoadAccount();
            Assert.Equal("张三", loaded.FullName);
            Assert.Equal("13800000000", loaded.PhoneNumber);
            Assert.True(loaded.Activated);

            // After logout the same Session.ID is refused, so the next load throws
            // SessionFailureException instead of returning data.
            new LogoutService().Logout();
            Assert.Throws<SessionFailureException>(() => new AccountService().LoadAccount());
        }

        [Fact]
        public void AccountChangesCheckThePassword()
        {
            // SignIn set the password to "pw". A wrong old password throws, and the password is
            // unchanged, as the next call with "pw" succeeds. ChangeUsername then has to be given
            // the new password "pw2".
            long ownerHID = ServiceStandIn.SignIn("changer");
            AccountService service = new AccountService();
            Assert.Throws<LoginFailureException>(() => service.ChangePassword(ownerHID, "wrong", "pw2"));
            service.ChangePassword(ownerHID, "pw", "pw2");
            service.ChangeUsername(ownerHID, "pw2", "changed");
            Assert.Equal("changed", service.LoadAccount().Username);

            Account account = new Account();
            account.Username = "changed";
            account.Password = "pw2";
            // A non-empty session ID for the new name and password shows that both changes were
            // kept.
            Assert.NotEmpty(new LoginService().Login(account));
        }

        [Fact]
        public void ProfileWithPhotoAndAddressesIsKept()
        {
            long ownerHID = ServiceStandIn.SignIn("profiled");
            Profile profile = new Profile();
            profile.Name = "王五";
            profile.Photo = new Bitmap(3, 2);
            profile.HomeAddress.City = "Shanghai";
            profile.Phones.Add(new Phone("13700000000"));
            // The profile is saved without an OwnerHID, yet the load by ownerHID returns it with
            // that owner. The bitmap is compared only by its 3×2 size.
            new ProfilingService().SaveProfile(profile);

            IProfile loaded = new ProfilingService().LoadProfile(ownerHID);
            Assert.Equal(ownerHID, loaded.OwnerHID);
            Assert.Equal("王五", loaded.Name);
            Assert.Equal(new Size(3, 2), loaded.Photo.Size);
            Assert.Equal("Shanghai", loaded.HomeAddress.City);
            Assert.Equal("13700000000", ((Phone)loaded.Phones[0]).Number);
        }

        [Fact]
        public void MiniblogsAreLoadedByOwnerAndTime()
        {
            long ownerHID = ServiceStandIn.SignIn("blogger");
            MiniblogService service = new MiniblogService();
            Miniblog miniblog = new Miniblog();
            miniblog.Message = "今天天气好";
            service.SaveMiniblog(miniblog);

            IMiniblog latest = service.LoadMiniblog(ownerHID);
            Assert.Equal("今天天气好", latest.Message);
            // The time bound is exclusive. Asking from one minute before the timestamp returns the
            // one miniblog, while asking from the timestamp itself returns none.
            Assert.Single(service.LoadMiniblogs(new long[] { ownerHID }, latest.Timestamp.AddMinutes(-1)));
            Assert.Empty(service.LoadMiniblogs(new long[] { ownerHID }, latest.Timestamp));
        }

        [Fact]
        public void PhonebookSavesSynchronizesBacksUpAndRestores()
        {
            ServiceStandIn.SignIn("phonebooker");
            PhonebookService service = new PhonebookService();
            Phonebook phonebook = new Phonebook();
            phonebook.Contacts.Add(Contact(1, "甲"));
            // SavePhonebook returns the new version, and the client also remembers it in Version.
            // The backup taken next holds only "甲" with SN 1.
            int version = service.SavePhonebook(phonebook);
            Assert.Equal(version, service.Version);
            service.BackupPhonebook();

            PhonebookChange change = new PhonebookChange();
            // An Add carries only a new contact (SN 0), a Modify carries the new and the old, and
            // a Delete carries only the old. Both changes raise the version by exactly one, and
            // the reply carries no entries.
            change.ContactSyncentries.Add(new ContactSyncentry("Add", Contact(0, "乙"), null));
            change.ContactSyncentries.Add(new ContactSyncentry("Modify", Contact(1, "甲二"), Contact(1, "甲")));
            IPhonebookChange reply = service.SynchronizePhonebook(change);
            Assert.Equal(version + 1, reply.Version);
            Assert.Empty(reply.ContactSyncentries);
            IList contacts = service.LoadPhonebook().Contacts;
            Assert.Equal(new[] { "甲二", "乙" }, new[] { ((IContactInfo)contacts[0]).Name, ((IContactInfo)contacts[1]).Name });

            change = new PhonebookChange();
            // Passing the previous reply's Version gives a second step, raising the version to
            // version + 2.
            change.Version = reply.Version;
            change.ContactSyncentries.Add(new ContactSyncentry("Modify", Contact(1, "甲三"), Contact(1, "甲二")));
            reply = service.SynchronizePhonebook(change);
            Assert.Equal(version + 2, reply.Version);
            Assert.Empty(reply.ContactSyncentries);

            change = new PhonebookChange();
            // This change leaves Version unset, and its reply is not empty: the first entry
            // carries "乙" as NewContact.
            change.ContactSyncentries.Add(new ContactSyncentry("Delete", null, Contact(1, "甲三")));
            reply = service.SynchronizePhonebook(change);
            Assert.Equal("乙", ((IContactSyncentry)reply.ContactSyncentries[0]).NewContact.Name);

            // Restoring brings back the backup taken after the first save, undoing all three
            // synchronizations so only "甲" remains.
            service.RestorePhonebook();
            contacts = service.LoadPhonebook().Contacts;
            Assert.Equal("甲", ((IContactInfo)Assert.Single(contacts)).Name);
        }

        /// <summary>
        /// Every contact gets the same phone; only the SN and the name differ.
        /// </summary>
        private static ContactInfo Contact(long contactSN, string name)
        {
            ContactInfo contact = new ContactInfo();
            contact.ContactSN = contactSN;
            contact.Name = name;
            contact.Phone = "13600000000";
            return contact;
        }

        [Fact]
        public void BindingChecksTheCodeChangesListsAndUnbinds()
        {
            ServiceStandIn.SignIn("binder");
            BindingService service = new BindingService();
            Phone phone = new Phone("13511111111");
            Assert.True(service.SendValidationCode(phone));
            Assert.Contains("13511111111", ServiceStandIn.Log.ToString());
            Assert.False(service.BindPhone(phone, "wrong"));
            long code = service.ValidatePhone(phone);
            Assert.True(service.BindPhone(phone, code.ToString()));
            Assert.Equal("13511111111", new AccountService().LoadAccount().PhoneNumber);

            // ChangePhone returns false for an old phone that is not bound and for a malformed new
            // one. Only the bound old phone with a valid new one succeeds.
            Assert.False(service.ChangePhone(new Phone("13000000000"), new Phone("13522222222")));
            Assert.False(service.ChangePhone(phone, new Phone("abc")));
            Assert.True(service.ChangePhone(phone, new Phone("13522222222")));
            // An empty criterion lists every bound phone, while "999" matches none here.
            IPhone[] phones = service.GetPhones("");
            Assert.Equal("13522222222", Assert.Single(phones).Number);
            Assert.Empty(service.GetPhones("999"));
            Assert.Empty(service.GetEconnections(""));

            // After unbinding the only phone, the list is empty.
            service.UnbindPhone(new Phone("13522222222"));
            Assert.Empty(service.GetPhones(""));
        }

        [Fact]
        public void EconnectionsAreListedByCriteriaAndUnbound()
        {
            ServiceStandIn.Configure();
            Account account = new Account();
            account.Username = "zhangsan";
            account.Password = "secret";
            Session.ID = new LoginService().Login(account);
            BindingService service = new BindingService();
            Assert.True(service.ValidateEconnection(new Econnection("msn", "zhangsan@mail.example")) > 0);
            Assert.Equal("zhangsan@mail.example", Assert.Single(service.GetEconnections("zhangsan")).AccountValue);
            Assert.Empty(service.GetEconnections("nobody"));
            service.UnbindEconnection(new Econnection("msn", "zhangsan@mail.example"));
            Assert.Empty(service.GetEconnections(""));
        }

        [Fact]
        public void RobotLogsInPinsReportsUpdatesAndChats()
        {
            ServiceStandIn.Configure();
            // The robot login reports a wrong password with the same LoginFailureException as the
            // Exoservice login. After a good login, Pin returns the robot's account.
            Assert.Throws<LoginFailureException>(() => new Robotservice.LoginService().Login("robot@mail.example", "wrong"));
            new Robotservice.LoginService().Login("robot@mail.example", "robotpass");
            Assert.Equal("robot@mail.example", new Robotservice.PinningService().Pin());

            MiniblogInfo signature = new MiniblogInfo();
            signature.AccountID = "wangwu@mail.example";
            signature.Signature = "忙";
            new Robotservice.ReportingService().ReportMiniblogs(new System.Collections.Generic.List<IMiniblogInfo> { signature });
            ConditionInfo condition = new ConditionInfo();
            condition.AccountID = "wangwu@mail.example";
            condition.Condition = "online";
            new Robotservice.ReportingService().ReportConditions(new System.Collections.Generic.List<IConditionInfo> { condition });
            Assert.Contains("Signature of wangwu@mail.example: 忙", ServiceStandIn.Log.ToString());
            Assert.Contains("Condition of wangwu@mail.example: online", ServiceStandIn.Log.ToString());

            Robotservice.UpdatingService updating = new Robotservice.UpdatingService();
            Assert.Equal(new object[] { "wangwu@mail.example" }, updating.GetAdditions().ToArray());
            // The second GetAdditions call is empty, so reading the additions consumes them.
            Assert.Empty(updating.GetAdditions());
            Assert.Equal(new object[] { "zhaoliu@mail.example" }, updating.GetDeletions().ToArray());
            Assert.Equal("你好", ((IChattingInfo)Assert.Single(updating.GetConversations())).Message);

            ChattingInfo said = new ChattingInfo();
            said.Talker = "wangwu@mail.example";
            said.Message = "在吗";
            // The answer is addressed from the robot back to the sender and carries the same
            // message.
            IChattingInfo answer = new Robotservice.ChattingService().Chat(said);
            Assert.Equal("robot@mail.example", answer.Talker);
            Assert.Equal("wangwu@mail.example", answer.Listener);
            Assert.Equal("在吗", answer.Message);
            Assert.Equal("欢迎使用", new Robotservice.ChattingService().GetNotices().Message);
        }
    }
}
