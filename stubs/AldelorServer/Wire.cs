// Part of the stand-in for the Aldelor service (Exoservice and Robotservice), which cannot be had:
// how it reads a call and writes a reply or a fault, with the project's own Hessian classes.
using System;
using System.Collections;
using System.IO;
using Zalderex.Hessian.Client.Exception;
using Zalderex.Hessian.Client.Serialization;

namespace AldelorServer
{
    /// <summary>
    /// Reads a call as MethodArchivation writes it: 'c', a short, 'm', the method name, the
    /// arguments and 'z'.
    /// </summary>
    public class CallDearchivation : HessianDearchivation
    {
        public CallDearchivation(Stream sourceStream) : base(sourceStream)
        {
        }

        public string DearchiveMethod()
        {
            if (m_sourceReader.ReadChar() != (char)HessianConverter.HessianMethodCall)
                throw new HessianException("Data format is invalid.");
            m_sourceReader.ReadShort();
            if (m_sourceReader.ReadChar() != (char)HessianConverter.HessianMethod)
                throw new HessianException("Data format is invalid.");
            char[] name = new char[m_sourceReader.ReadShort()];
            for (int i = 0; i < name.Length; i++)
                name[i] = m_sourceReader.ReadChar();
            return new string(name);
        }

        public object[] DearchiveArguments()
        {
            ArrayList arguments = new ArrayList();
            while (m_sourceReader.PeekChar(false) != (char)HessianConverter.HessianEnd)
                arguments.Add(DearchiveObject());
            return arguments.ToArray();
        }

        /// <summary>
        /// Finds the data, robot and Exoservice types by their short names.
        /// </summary>
        protected override Type ResolveType(string typeName)
        {
            typeName = typeName.Substring(typeName.LastIndexOf('.') + 1);
            Type type = base.ResolveType(typeName);
            if (type == null)
                type = typeof(Zalderex.Product.Aldelor.Data.Profile).Assembly.GetType("Zalderex.Product.Aldelor.Data." + typeName);
            if (type == null)
                type = typeof(Zalderex.Product.Aldelor.Data.Profile).Assembly.GetType("Zalderex.Product.Aldelor.Data.Robot." + typeName);
            if (type == null)
                type = typeof(Zalderex.Product.Aldelor.Exoservice.AbstractService).Assembly.GetType("Zalderex.Product.Aldelor.Exoservice." + typeName);
            return type;
        }
    }

    /// <summary>
    /// Writes "ALDELOR.Response", then a reply ('r', 0x01 0x00, the value, 'z') or a fault.
    /// </summary>
    public class ReplyArchivation : HessianArchivation
    {
        public void ArchiveReply(object value)
        {
            ArchiveHead();
            ArchiveObject(value);
            m_targetWriter.WriteChar((char)HessianConverter.HessianEnd);
        }

        /// <summary>
        /// A fault as DearchiveFault reads it, typed with the exception's short class name.
        /// </summary>
        public void ArchiveFault(Exception fault)
        {
            ArchiveHead();
            m_targetWriter.WriteChar((char)HessianConverter.HessianFault);
            ArchiveString("code");
            ArchiveString("ServiceException");
            ArchiveString("message");
            ArchiveString(fault.Message);
            ArchiveString("detail");
            m_targetWriter.WriteChar((char)HessianConverter.HessianMap);
            ArchiveType(fault.GetType());
            m_targetWriter.WriteChar((char)HessianConverter.HessianEnd);
            m_targetWriter.WriteChar((char)HessianConverter.HessianEnd);
        }

        private void ArchiveHead()
        {
            foreach (char c in "ALDELOR.Response")
                m_targetWriter.WriteChar(c);
            m_targetWriter.WriteChar((char)HessianConverter.HessianReply);
            m_targetWriter.WriteByte(1);
            m_targetWriter.WriteByte(0);
        }
    }
}
