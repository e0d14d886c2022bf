/*
 * Reads service names and URLs from an XML configuration section. A subclass sets m_sectionNode,
 * and both members then walk its single Services child, each of whose children carries a name
 * attribute and a url attribute.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using HessianException = Zalderex.Hessian.Client.Exception.HessianException;
using Invoker = Zalderex.Hessian.Client.Invoker;
using MethodInformation = Zalderex.Hessian.Client.MethodInformation;
using Zalderex.Application;

namespace Zalderex.Product.Aldelor.Exoservice
{
    public abstract class Configurer : IConfigurer
    {
        /// <summary>
        /// Stays null until a subclass assigns it, and both Services and GetURL dereference it.
        /// </summary>
        protected XmlNode m_sectionNode = null;

        protected Configurer()
        {
        }

        public string[] Services
        {
            get
            {
                // Debug.Assert checks run only in debug builds. In release builds, a section of
                // another shape is walked as it stands.
                System.Diagnostics.Debug.Assert(m_sectionNode.ChildNodes.Count == 1);
                System.Diagnostics.Debug.Assert(m_sectionNode.FirstChild.Name == "Services");
                List<string> services = new List<string>();
                foreach (XmlNode node in m_sectionNode.FirstChild.ChildNodes)
                {
                    System.Diagnostics.Debug.Assert(node.Attributes.Count == 2);
                    services.Add(node.Attributes["name"].Value);
                }
                return services.ToArray();
            }
        }

        /// <summary>
        /// Returns the url of the first child whose name matches exactly, with case counted, or an
        /// empty string when no child matches.
        /// </summary>
        public string GetURL(string serviceName)
        {
            System.Diagnostics.Debug.Assert(m_sectionNode.ChildNodes.Count == 1);
            System.Diagnostics.Debug.Assert(m_sectionNode.FirstChild.Name == "Services");
            foreach (XmlNode node in m_sectionNode.FirstChild.ChildNodes)
            {
                System.Diagnostics.Debug.Assert(node.Attributes.Count == 2);
                if (node.Attributes["name"].Value == serviceName)
                {
                    return node.Attributes["url"].Value;
                }
            }
            return string.Empty;
        }
    }
}
