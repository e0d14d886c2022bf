using System.Collections;
using System.IO;
using System.Xml;
using Xunit;
using Zalderex.Application;
using Zalderex.Product.Aldelor.Data;
using Zalderex.Product.Aldelor.Exoservice;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BackEnd.Tests
{
    /// <summary>
    /// Starts the service stand-in once for the test run on a free loopback port, and points
    /// Configuration at it.
    /// </summary>
    internal static class ServiceStandIn
    {
        /// <summary>
        /// Nothing ever clears this writer, so it keeps everything the server printed during the
        /// whole run. Tests read it with ToString.
        /// </summary>
        internal static readonly StringWriter Log = new StringWriter();
        internal static readonly string Address;

        static ServiceStandIn()
        {
            // The static constructor runs before the first member access, so Address is set before
            // any Configure call reads it.
            Address = Start();
        }

        /// <summary>
        /// Starts a stand-in of its own, fresh from the seed, and gives its address.
        /// </summary>
        internal static string Start()
        {
            string address = string.Format("http://127.0.0.1:{0}/", HessianTests.FreePort());
            new AldelorServer.Server(address, "seed.xml", TextWriter.Synchronized(Log)).Start();
            return address;
        }

        private static XmlNode Section(string address, string section, string path, params string[] services)
        {
            XmlDocument document = new XmlDocument();
            XmlElement root = (XmlElement)document.AppendChild(document.CreateElement(section));
            XmlElement list = (XmlElement)root.AppendChild(document.CreateElement("Services"));
            foreach (string service in services)
            {
                XmlElement node = (XmlElement)list.AppendChild(document.CreateElement("Service"));
                node.SetAttribute("name", service);
                node.SetAttribute("url", address + path + "/" + service);
            }
            return root;
        }

        internal static void Configure()
        {
            Configure(Address);
        }

        internal static void Configure(string address)
        {
            Hashtable configurers = new Hashtable();
            configurers.Add("Exoservice", new SectionConfigurer(Section(address, "Exoservice", "exoservice",
                "Login", "Logout", "Registration", "Account", "Profiling", "Miniblog", "Phonebook", "Binding", "Upgrading")));
            configurers.Add("Robotservice", new SectionConfigurer(Section(address, "Robotservice", "robotservice",
                "Login", "Pinning", "Reporting", "Updating", "Chatting")));
            Configuration.Configurator = configurers;
        }

        /// <summary>
        /// Registers a new account, logs it in, and makes its session the current one.
        /// </summary>
        internal static long SignIn(string username)
        {
            Configure();
            Account account = new Account();
            account.Username = username;
            account.Password = "pw";
            account.FullName = username;
            long ownerHID = new RegistrationService().Register(account);
            Session.ID = new LoginService().Login(account);
            return ownerHID;
        }

        /// <summary>
        /// Only hands the node to m_sectionNode, a field inherited from Configurer, since it is not
        /// declared here.
        /// </summary>
        private class SectionConfigurer : Configurer
        {
            public SectionConfigurer(XmlNode sectionNode)
            {
                m_sectionNode = sectionNode;
            }
        }
    }
}
