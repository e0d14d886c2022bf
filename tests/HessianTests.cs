/*
 * Checks the Hessian client at the byte level: the call format MethodArchivation writes, and
 * values round-tripped through HessianArchivation and HessianDearchivation. It also checks data
 * objects through DataArchivation and DataDearchivation, replies and faults through
 * ResultDearchivation, and a call posted by Invoker to a local HttpListener. Expected bytes are
 * written out by hand, so any change in the wire format makes a test fail.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;
using Zalderex.Hessian.Client;
using Zalderex.Hessian.Client.Serialization;
using Zalderex.Product.Aldelor.Data;

namespace BackEnd.Tests
{
    /// <summary>
    /// The encoding and decoding rules that every service call rests on.
    /// </summary>
    public class HessianTests
    {
        /// <summary>
        /// Gives the bytes of a call; the Invoker test compares them with the body the server
        /// received.
        /// </summary>
        internal static byte[] Archive(MethodInformation method)
        {
            MethodInformation.MethodArchivation archivation = new MethodInformation.MethodArchivation(method);
            archivation.ArchiveMethod();
            return ((MemoryStream)archivation.Result).ToArray();
        }

        /// <summary>
        /// Reads a data object written as a map of the given type with the given keys and values.
        /// </summary>
        private static object DataObject(Type type, params object[] pairs)
        {
            // Writes the type and then keys and values in turn, and wraps them in 'M' and 'z' as a
            // typed map. For example (typeof(Phone), "rank", 1, "number", "13800000000") gives M,
            // the type, S rank, I 1, S number, the number string and z.
            HessianArchivation archivation = new HessianArchivation();
            archivation.ArchiveType(type);
            foreach (object item in pairs)
                archivation.ArchiveObject(item);
            MemoryStream stream = new MemoryStream();
            stream.WriteByte((byte)'M');
            ((MemoryStream)archivation.Result).WriteTo(stream);
            stream.WriteByte((byte)'z');
            stream.Position = 0;
            return new DataDearchivation(stream).DearchiveObject();
        }

        internal static int FreePort()
        {
            // Port 0 lets the system choose a free port; the listener is stopped so that
            // HttpListener can bind that port.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        [Fact]
        public void MethodArchivationWritesCallHeadArgumentsAndEnd()
        {
            // Expected: 'c' and the short 1, 'm' and the length 3, "add", 'I' and 1 as four
            // big-endian bytes, then 'S' with length 1. The string length counts characters, yet é
            // is written as the two UTF-8 bytes C3 A9; 'z' ends the call.
            byte[] bytes = Archive(new MethodInformation("S", "add", new object[] { 1, "\u00e9" }, typeof(int)));
            Assert.Equal(new byte[] { (byte)'c', 0, 1, (byte)'m', 0, 3, (byte)'a', (byte)'d', (byte)'d',
                (byte)'I', 0, 0, 0, 1, (byte)'S', 0, 1, 0xC3, 0xA9, (byte)'z' }, bytes);
        }

        [Fact]
        public void ValuesRoundTripThroughArchivationAndDearchivation()
        {
            // 70000 bytes is more than the 0xffff a length field holds, so the binary must come
            // back from more than one chunk. The text mixes three-byte UTF-8 characters with
            // ASCII.
            string longText = new string('\u4e2d', 0x7fff) + new string('a', 5000);
            byte[] longBinary = new byte[70000];
            for (int i = 0; i < longBinary.Length; i++)
                longBinary[i] = (byte)(i % 251);
            DateTime time = new DateTime(2020, 5, 6, 7, 8, 9, DateTimeKind.Utc);
            Hashtable map = new Hashtable();
            map.Add("key", 5L);
            HessianArchivation archivation = new HessianArchivation();
            archivation.ArchiveObject(new ArrayList { longText, longBinary, time, map, true, 1.5, null, new ArrayList { 7 }, (short)3 });

            HessianDearchivation dearchivation = new HessianDearchivation(new MemoryStream(((MemoryStream)archivation.Result).ToArray()));
            IList values = dearchivation.DearchiveList();

            Assert.Equal(longText, values[0]);
            Assert.Equal(longBinary, (byte[])values[1]);
            // Compared after ToUniversalTime, so the kind the reader gives doesn't matter.
            Assert.Equal(time, ((DateTime)values[2]).ToUniversalTime());
            Assert.Equal(5L, ((IDictionary)values[3])["key"]);
            Assert.Equal(true, values[4]);
            Assert.Equal(1.5, values[5]);
            Assert.Null(values[6]);
            Assert.Equal(7, ((IList)values[7])[0]);
            // The short comes back as an int: Assert.Equal compares the boxed values here, and a
            // boxed short would not equal 3.
            Assert.Equal(3, values[8]);

            // Another writer may send chunks of up to 0xffff.
            MemoryStream wide = new MemoryStream();
            // A final 'B' chunk with the length bytes 0x80 0, that is 32768, one more than 0x7fff;
            // a 32768-character 'S' follows.
            wide.Write(new byte[] { (byte)'B', 0x80, 0 }, 0, 3);
            wide.Write(longBinary, 0, 0x8000);
            wide.Write(new byte[] { (byte)'S', 0x80, 0 }, 0, 3);
            wide.Write(System.Text.Encoding.ASCII.GetBytes(new string('a', 0x8000)), 0, 0x8000);
            wide.Position = 0;
            dearchivation = new HessianDearchivation(wide);
            Assert.Equal(longBinary.Take(0x8000), dearchivation.DearchiveBinary());
            Assert.Equal(new string('a', 0x8000), dearchivation.DearchiveString());
        }

        [Fact]
        public void ProfileWithAddressesAndPhonesRoundTripsAsDataObject()
        {
            // Nested addresses and a list of phones, so the round trip covers objects inside
            // objects.
            Profile profile = new Profile();
            profile.OwnerHID = 42;
            profile.Name = "\u5f20\u4e09";
            profile.Birthday = new DateTime(1980, 1, 2);
            profile.HomeAddress.City = "Beijing";
            profile.WorkAddress.Street = "Main Street";
            profile.Phones.Add(new Phone("13800000000"));
            profile.Phone = "13800000000";
            DataArchivation archivation = new DataArchivation();
            archivation.ArchiveObject(profile);

            DataDearchivation dearchivation = new DataDearchivation(new MemoryStream(((MemoryStream)archivation.Result).ToArray()));
            Profile copy = (Profile)dearchivation.DearchiveObject();

            Assert.Equal(42, copy.OwnerHID);
            Assert.Equal(profile.Name, copy.Name);
            Assert.Equal(profile.Birthday, copy.Birthday);
            Assert.Equal("Beijing", copy.HomeAddress.City);
            Assert.Equal("Main Street", copy.WorkAddress.Street);
            Assert.Equal("13800000000", ((Phone)copy.Phones[0]).Number);
            Assert.Equal("13800000000", copy.Phone);
        }

        [Fact]
        public void DataObjectsPassOverUnknownFieldsAndKeepTheirOwner()
        {
            // The keys loginOption and rank are passed over, and the known fields are still set.
            Assert.Equal("\u5f20\u4e09", ((Account)DataObject(typeof(Account), "loginOption", true, "fullName", "\u5f20\u4e09")).FullName);
            Assert.Equal("13800000000", ((Phone)DataObject(typeof(Phone), "rank", 1, "number", "13800000000")).Number);

            // ownerHID is sent as a long. It is read into OwnerHID, written out again and read
            // back as 7.
            Contact contact = (Contact)DataObject(typeof(Contact), "ownerHID", 7L, "name", "\u5f20\u4e09");
            DataArchivation archivation = new DataArchivation();
            archivation.ArchiveObject(contact);
            Contact copy = (Contact)new DataDearchivation(new MemoryStream(((MemoryStream)archivation.Result).ToArray())).DearchiveObject();
            Assert.Equal(7, copy.OwnerHID);
            Assert.Equal(contact.Name, copy.Name);
        }

        [Fact]
        public void DataObjectsCompareAlikeBothWaysAndHashAlike()
        {
            // Each comparison is made in both directions, since one side may have a field the
            // other lacks. Equal phones also hash alike, so the set keeps one.
            Occupation sales = new Occupation();
            sales.Department = "Sales";
            Assert.False(sales.Equals(new Occupation()));
            Assert.False(new Occupation().Equals(sales));

            Address city = new Address();
            city.Street = "Main Street";
            city.City = "Beijing";
            Address street = new Address();
            street.Street = "Main Street";
            Assert.False(city.Equals(street));
            Assert.False(street.Equals(city));

            Assert.Single(new System.Collections.Generic.HashSet<Phone> { new Phone("13800000000"), new Phone("13800000000") });
        }

        [Fact]
        public void ResultDearchivationReadsReplyAndFault()
        {
            // 'r', the version bytes 1 0, 'S' with length 2 and "ok", then 'z'.
            byte[] reply = { (byte)'r', 1, 0, (byte)'S', 0, 2, (byte)'o', (byte)'k', (byte)'z' };
            ResultInformation result = new ResultInformation.ResultDearchivation(new MemoryStream(reply)).DearchiveResult();
            Assert.Equal("ok", result.Result);

            // Built the way ReplyArchivation writes a fault: 'r' 1 0 'f', the code, message and
            // detail pairs, a map typed with the exception, and two 'z' bytes to close the map and
            // the reply. The result is an exception of the type named in the map.
            HessianArchivation strings = new HessianArchivation();
            foreach (string text in new[] { "code", "ServiceException", "message", "broken", "detail" })
                strings.ArchiveString(text);
            HessianArchivation type = new HessianArchivation();
            type.ArchiveType(typeof(InvalidOperationException));
            MemoryStream fault = new MemoryStream();
            fault.Write(new byte[] { (byte)'r', 1, 0, (byte)'f' }, 0, 4);
            ((MemoryStream)strings.Result).WriteTo(fault);
            fault.WriteByte((byte)'M');
            ((MemoryStream)type.Result).WriteTo(fault);
            fault.Write(new byte[] { (byte)'z', (byte)'z' }, 0, 2);
            byte[] faultBytes = fault.ToArray();
            result = new ResultInformation.ResultDearchivation(new MemoryStream(faultBytes)).DearchiveResult();
            Assert.IsType<InvalidOperationException>(result.Result);
        }

        [Fact]
        public void InvokerPostsCallAndReturnsReply()
        {
            // The server thread answers a single request with the int 42 and keeps the posted
            // body. The listener is closed in finally, so its port is freed even when an assertion
            // fails.
            int port = FreePort();
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", port));
            listener.Start();
            byte[] received = null;
            Thread server = new Thread(() =>
            {
                HttpListenerContext context = listener.GetContext();
                MemoryStream body = new MemoryStream();
                context.Request.InputStream.CopyTo(body);
                received = body.ToArray();
                byte[] reply = { (byte)'r', 1, 0, (byte)'I', 0, 0, 0, 42, (byte)'z' };
                context.Response.OutputStream.Write(reply, 0, reply.Length);
                context.Response.Close();
            });
            server.Start();
            try
            {
                MethodInformation method = new MethodInformation("S", "answer", null, typeof(int));
                object result = new Invoker(new Uri(string.Format("http://127.0.0.1:{0}/service", port))).Invoke(method);
                server.Join(10000);
                Assert.Equal(42, result);
                Assert.Equal(Archive(method), received);
            }
            finally
            {
                listener.Close();
            }
        }
    }
}
