/*
 * Loads the Aldelor.config file that sits beside the executable, wraps its Exoservice and
 * Robotservice sections in configurer objects, exposes its account element as an XML node, and
 * writes the whole document back on Close. Setup must run before Account is read, because the XML
 * document is null until then. Session stays null until Setup creates it, which happens after the
 * configuration has loaded. Close saves the document and clears the lookup, so a later Setup can
 * register the two keys again.
 */
using System.Collections;
using System.Reflection;
using System.Xml;

using System.Collections.Generic;

using Zalderex.Product.Aldelor.Exoservice;

using Zalderex.Application;
using System.Windows.Forms;

namespace ElmeRen
{
    class Administrator
    {
        #region Properties
        public static Session Session
        {
            get { return s_aldelorSession; }
        }

        public static IDictionary Configurers
        {
            get { return AldelorConfiguration.Configurers; }
        }

        public static XmlNode Account
        {
            // Throws if Setup has not run. The returned node is the element inside the loaded
            // document, so edits made to it are written out by Close.
            get { return AldelorConfiguration.Account; }
            set { AldelorConfiguration.Account = value; }
        }

        private static AldelorSession s_aldelorSession;

        #endregion

        public static void Setup()
        {
            AldelorConfiguration.Setup();
            s_aldelorSession = new AldelorSession();
        }

        public static void Close()
        {
            AldelorConfiguration.Close();
        }

        #region AldelorConfiguration
        internal class AldelorConfiguration : Configuration
        {
            static XmlDocument s_configurationData;

            public static IDictionary Configurers
            {
                get { return s_configurerLookup; }
            }

            public static void Setup()
            {
                Assembly assembly = Assembly.GetExecutingAssembly();
                Module[] modules = assembly.GetModules();
                // Removes the module file name and the separator before it to get the directory.
                // For example, "C:\App\App.exe" has length 14 and Name length 7, so 8 characters
                // are removed from index 6, leaving "C:\App".
                string executeFilePath = modules[0].FullyQualifiedName;
                string applicationPath = executeFilePath.Remove(
                    executeFilePath.Length - modules[0].Name.Length - 1, modules[0].Name.Length + 1);

                s_configurationData = new XmlDocument();
                try
                {
                    s_configurationData.Load(applicationPath + "\\Aldelor.config");
                }
                catch 
                {
                    MessageBox.Show("资源文件损坏,请重新安装应用程序.");
                    Application.Exit();
                }

                XmlNode configurationNode = s_configurationData["configuration"];
                // Requires a configuration root with Exoservice and Robotservice children in the file.
                s_configurerLookup.Add("Exoservice", new ExoserviceConfigurer(configurationNode["Exoservice"]));
                // The Robotservice section is wrapped in the same configurer type as Exoservice,
                // and each configurer receives only its own child node.
                s_configurerLookup.Add("Robotservice", new ExoserviceConfigurer(configurationNode["Robotservice"]));
            }

            public static void Close()
            {
                Assembly assembly = Assembly.GetExecutingAssembly();
                Module[] modules = assembly.GetModules();
                string executeFilePath = modules[0].FullyQualifiedName;
                string applicationPath = executeFilePath.Remove(
                    executeFilePath.Length - modules[0].Name.Length - 1, modules[0].Name.Length + 1);

                // The null check makes Close skip saving when Setup never ran or when Close has
                // already run.
                if (s_configurationData != null)
                {
                    s_configurationData.Save(applicationPath + "\\Aldelor.config");
                    s_configurationData = null;
                    s_configurerLookup.Clear();
                }
            }

            #region Account
            public static XmlNode Account
            {
                get
                {
                    return s_configurationData["configuration"]["account"];
                }
                set
                {
                    // Only the inner XML of the given node is copied into the existing account
                    // element, so that element's own attributes stay as they are. The value must
                    // not be null.
                    s_configurationData["configuration"]["account"].InnerXml = value.InnerXml;
                }
            }
            #endregion

            class ExoserviceConfigurer : Zalderex.Product.Aldelor.Exoservice.Configurer
            {
                public ExoserviceConfigurer(XmlNode sectionNode)
                {
                    m_sectionNode = sectionNode;
                }
            }
        }
        #endregion

        #region AldelorSession

        internal class AldelorSession : Session
        {
            /// <summary>
            /// Static, so the ID is shared by every session rather than held per instance.
            /// </summary>
            public static string ID
            {
                get { return s_sessionID; }
                set { s_sessionID = value; }
            }
        }
        #endregion
    }
}
