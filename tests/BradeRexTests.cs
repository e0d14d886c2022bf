using System.Collections;
using System.Collections.Generic;
using System.IO;
using Mono.Data.Sqlite;
using Xunit;
using Zalderex.Product.Aldelor.Data;
using Zalderex.Product.Aldelor.Data.Robot;
using ElmeRen.ControlBase;

namespace BackEnd.Tests
{
    /// <summary>
    /// BradeRex.Service's local PM database and its robot relays, and OE11api's Outlook contacts,
    /// through their stand-ins.
    /// </summary>
    public class BradeRexTests
    {
        /// <summary>
        /// Sets only the account and the signature; syncDBC and uploadPM both take lists of these
        /// objects.
        /// </summary>
        private static MiniblogInfo Signature(string accountID, string signature)
        {
            MiniblogInfo info = new MiniblogInfo();
            info.AccountID = accountID;
            info.Signature = signature;
            return info;
        }

        private static object Syn(string acc)
        {
            // Reads the store directly because the service has no call that gives SYN back.
            // ExecuteScalar gives DBNull for a row whose SYN is null and null when no row has that
            // ACC.
            using (SqliteConnection connection = new SqliteConnection("Data Source=dbc.mdb"))
            {
                connection.Open();
                SqliteCommand command = connection.CreateCommand();
                command.CommandText = "select SYN from PM where ACC = @acc";
                command.Parameters.AddWithValue("@acc", acc);
                return command.ExecuteScalar();
            }
        }

        [Fact]
        public void LocalStoreKeepsBuddiesMessagesAndLogins()
        {
            // File.Delete does nothing if the file is missing, so the test starts on an empty PM
            // table either way.
            File.Delete("dbc.mdb");
            BradeRex.Service service = new BradeRex.Service();
            Assert.True(service.addBuddy(0, "a@mail.example"));
            // Adding the same account a second time gives false.
            Assert.False(service.addBuddy(0, "a@mail.example"));
            // An account with no row gives "\r", while a buddy with no message yet gives "", so
            // the two cases can be told apart.
            Assert.Equal("\r", service.retrievePM("nobody@mail.example"));
            Assert.Equal("", service.retrievePM("a@mail.example"));

            service.updateUP("a@mail.example", new[] { "user", "pw" });
            Assert.Equal(new[] { "user", "pw" }, service.retrieveUP("a@mail.example"));
            // An account with no row gives a two-element array of nulls, not null.
            Assert.Equal(new string[2], service.retrieveUP("nobody@mail.example"));

            Assert.True(service.addBuddy(0, "b@mail.example"));
            service.syncDBC(new List<IMiniblogInfo> { Signature("nobody@mail.example", "x"),
                Signature(" a@mail.example ", " hello "), Signature("b@mail.example", "  ") });
            Assert.Equal("hello", service.retrievePM("a@mail.example"));
            Assert.Equal(1, Syn("a@mail.example"));
            Assert.Equal(System.DBNull.Value, Syn("b@mail.example"));
            Assert.Equal("\r", service.retrievePM("nobody@mail.example"));

            // Only the first delete finds a row, and afterwards a reads as unknown again.
            Assert.True(service.delBuddy("a@mail.example"));
            Assert.False(service.delBuddy("a@mail.example"));
            Assert.Equal("\r", service.retrievePM("a@mail.example"));
            // No reader is left open: a second Service, on a connection of its own, can write.
            Assert.True(new BradeRex.Service().addBuddy(0, "c@mail.example"));
        }

        [Fact]
        public void RobotRelaysReachTheRobotservice()
        {
            // Later assertions read the calls the service makes from the text of
            // ServiceStandIn.Log.
            ServiceStandIn.Configure(ServiceStandIn.Start());
            BradeRex.Service service = new BradeRex.Service();
            Assert.NotEmpty(service.login("robot@mail.example", "robotpass"));
            service.sendPing();
            service.uploadPM(new List<IMiniblogInfo> { Signature("zhaoliu@mail.example", "出差") });
            ConditionInfo condition = new ConditionInfo();
            condition.AccountID = "zhaoliu@mail.example";
            condition.Condition = "away";
            service.uploadStatus(new List<IConditionInfo> { condition });
            Assert.Contains("Signature of zhaoliu@mail.example: 出差", ServiceStandIn.Log.ToString());
            Assert.Contains("Condition of zhaoliu@mail.example: away", ServiceStandIn.Log.ToString());

            Assert.Equal(new[] { "wangwu@mail.example" }, service.getAddList());
            Assert.Equal(new[] { "zhaoliu@mail.example" }, service.getDelList());
            Assert.Equal("你好", Assert.Single(service.getChatList()).Message);
            Assert.Equal("在吗", service.chat("wangwu@mail.example", "在吗"));
        }

        [Fact]
        public void OutlookContactsAreAddedReadAndDeleted()
        {
            OE11api outlook = new OE11api();
            ContactInfo contact = new ContactInfo();
            contact.Name = "O'Brien";
            contact.Phone = "13600000001";
            contact.Email = "obrien@mail.example";
            contact.Organization = "Example";
            // Four adds: a full contact, another with the same name and a second phone, one with
            // no phone and one with no name.
            outlook.Add(contact);
            ContactInfo sameName = new ContactInfo();
            sameName.Name = "O'Brien";
            sameName.Phone = "13600000002";
            outlook.Add(sameName);
            ContactInfo noPhone = new ContactInfo();
            noPhone.Name = "NoPhone";
            outlook.Add(noPhone);
            ContactInfo noName = new ContactInfo();
            noName.Phone = "13600000003";
            outlook.Add(noName);

            // Only the first contact comes back, and its type reads "mobilePhone" although the
            // test never set PhoneType.
            Hashtable contacts = outlook.GetAllContact();
            ContactInfo read = (ContactInfo)Assert.Single(contacts.Values);
            Assert.Equal("O'Brien", read.Name);
            Assert.Equal("13600000001", read.Phone);
            Assert.Equal("obrien@mail.example", read.Email);
            Assert.Equal("Example", read.Organization);
            Assert.Equal("mobilePhone", read.PhoneType);

            // Deleting with the first object empties the store.
            outlook.Delete(contact);
            Assert.Empty(outlook.GetAllContact());
        }
    }
}
