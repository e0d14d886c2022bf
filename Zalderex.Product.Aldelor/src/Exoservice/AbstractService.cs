/*
 * Sends remote calls over a WebRequest using the Hessian client library and turns each reply back
 * into an object or a typed exception. Each service subclass creates an ExoserviceInvoker for its
 * configured URL and passes it a MethodInformation. Invoke archives the call, sends it, strips a
 * 16-byte reply header, and hands the rest to ExoserviceResultDearchivation. That dearchiver maps
 * wire type names to local types and rebuilds server faults as the matching local exception class.
 * A dearchived Exception is thrown from Invoke, and the caller's catch passes it to
 * StandardizeException, which stamps the service's short class name on it.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using Zalderex.Hessian.Client;
using Zalderex.Hessian.Client.Exception;
using Zalderex.Hessian.Client.Serialization;

namespace Zalderex.Product.Aldelor.Exoservice
{
    /// <summary>
    /// Base for the service clients. A subclass must assign m_exoserviceInvoker, as each shown
    /// subclass with remote methods does in its constructor, before any remote method runs.
    /// </summary>
    public class AbstractService
    {
        /// <summary>
        /// Invoker whose replies carry a fixed 16-byte header and whose calls and results go
        /// through the archivation and dearchivation classes below.
        /// </summary>
        protected class ExoserviceInvoker : Invoker
        {
            public ExoserviceInvoker(Uri serviceURI) : base(serviceURI)
            {
            }

            public ExoserviceInvoker(Uri serviceURI, string loginUsername, string loginPassword) : base(serviceURI,
                                                                                                        loginUsername,
                                                                                                        loginPassword)
            {
            }

            /// <summary>
            /// Runs one remote call from start to finish. It archives the method into a memory
            /// stream, opens a connection and sends the request. It then reads the whole reply into
            /// replyBody in chunks of 30000 bytes and dearchives it. It returns the result object,
            /// or throws it when the result is an Exception.
            /// </summary>
            public override object Invoke(MethodInformation methodInformation)
            {
                Stream requestStream = null;
                Stream responseStream = null;
                try
                {
                    // Process request.
                    MethodInformation.MethodArchivation archivation = new ExoserviceMethodArchivation(methodInformation);
                    archivation.ArchiveMethod();
                    WebRequest webRequest = OpenConnection();
                    // Process response.
                    SendRequest(webRequest, (MemoryStream) archivation.Result);
                    responseStream = GetResponse(webRequest);
                    // The value -1 only forces the first pass. A Read that returns 0 marks the end
                    // of the reply and stops the loop.
                    int length = -1;
                    byte[] buffer;
                    MemoryStream replyBody = new MemoryStream();
                    bool isFirstRead = true;
                    while (length != 0)
                    {
                        // A new array is used on each pass. Only the first length bytes of it are
                        // copied out.
                        buffer = new byte[30000];
                        length = responseStream.Read(buffer, 0, 30000);
                        // The first 16 bytes of a valid reply are a header that must read
                        // "ALDELOR.Response"; they are dropped before dearchiving.
                        if (isFirstRead)
                        {
                            // The 16 header bytes are decoded as UTF-8. The expected header is all
                            // ASCII, so when it matches, 16 bytes give exactly 16 chars.
                            char[] chars = Encoding.UTF8.GetChars(buffer, 0, 16);
                            string header = new string(chars, 0, 16);
                            // On a mismatch, the same archived request is sent again on the same
                            // webRequest. The first chunk of that second response replaces this
                            // one, and its first 16 bytes are dropped without being checked again.
                            if (header != "ALDELOR.Response")
                            {
                                SendRequest(webRequest, (MemoryStream)archivation.Result);
                                responseStream = GetResponse(webRequest);
                                length = responseStream.Read(buffer, 0, 30000);
                            }
                            // If the chunk being handled is empty, nothing is written and the loop
                            // ends with replyBody still empty.
                            if (length != 0)
                            {
                                // Example: a first Read of 100 bytes writes bytes 16 to 99, 84
                                // bytes in all, into replyBody.
                                replyBody.Write(buffer, 16, length - 16);
                            }
                            // Later chunks carry no header and are copied whole.
                            isFirstRead = false;
                        }
                        else
                        {
                            if (length != 0)
                            {
                                replyBody.Write(buffer, 0, length);
                            }
                        }
                    }
                    // Rewinds so that the dearchiver starts at the first body byte.
                    replyBody.Position = 0;
                    // Process result.
                    ResultInformation.ResultDearchivation dearchive = new ExoserviceResultDearchivation(replyBody);
                    ResultInformation result = dearchive.DearchiveResult();
                    // When the dearchived result is an Exception, it is thrown rather than
                    // returned, so the service method's catch block passes it to
                    // StandardizeException.
                    if (result.Result is Exception)
                    {
                        throw (Exception) result.Result;
                    }
                    return result.Result;
                }
                finally
                {
                    // Runs on success and on failure. A stream that is still null because an
                    // earlier step threw is skipped.
                    if (requestStream != null)
                    {
                        requestStream.Dispose();
                    }
                    if (responseStream != null)
                    {
                        responseStream.Dispose();
                    }
                }
            }
            
            /// <summary>
            /// Checks the same 16-char header as Invoke; returns true only when the 16 chars read
            /// "ALDELOR.Response".
            /// </summary>
            protected bool Validates(Stream responseStream)
            {
                // Reading goes through a StreamReader, which may buffer more of the stream than
                // the 16 chars. If the stream holds fewer than 16 chars, the unread slots stay
                // '\0' and the comparison fails.
                StreamReader reader = new StreamReader(responseStream, Encoding.UTF8);
                char[] chars = new char[16];
                reader.Read(chars, 0, 16);
                string header = new string(chars, 0, 16);
                if (header == "ALDELOR.Response")
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Adds no behaviour to the base archivation. Invoke casts its Result to a MemoryStream and
        /// sends it.
        /// </summary>
        protected class ExoserviceMethodArchivation : MethodInformation.MethodArchivation
        {
            public ExoserviceMethodArchivation(MethodInformation methodInformation) : base(methodInformation)
            {
            }
        }

        /// <summary>
        /// Dearchiver that maps wire type names onto local types and rebuilds server faults as
        /// local exceptions.
        /// </summary>
        protected class ExoserviceResultDearchivation : ResultInformation.ResultDearchivation
        {
            public ExoserviceResultDearchivation(Stream sourceStream) : base(sourceStream)
            {
            }

            /// <summary>
            /// Resolves a type by its short name, trying each source in turn. The order is: the
            /// base resolver, this namespace, the Data namespace in the named data assembly, the
            /// Data.Robot namespace in that assembly, and finally plain Exception for any name
            /// ending in Exception. Any other name gives null.
            /// </summary>
            protected override Type ResolveType(string typeName)
            {
                // Keeps only the text after the last dot. With no dot, LastIndexOf returns -1 and
                // the whole name is kept. Example: a.b.SessionExpiredException becomes
                // SessionExpiredException.
                typeName = typeName.Substring(typeName.LastIndexOf('.') + 1);
                Type result = base.ResolveType(typeName);
                if (result != null)
                {
                    return result;
                }
                // Type.GetType with no assembly part searches only the calling assembly and the
                // core library, so this finds the exception types declared alongside this class.
                result = Type.GetType(string.Format("Zalderex.Product.Aldelor.Exoservice.{0}", typeName));
                if (result != null)
                {
                    return result;
                }
                result =
                    Type.GetType(
                        string.Format(
                            "Zalderex.Product.Aldelor.Data.{0}, Aldelor PC Client Mini Data, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null", typeName));
                if (result != null)
                {
                    return result;
                }
                result =
                    Type.GetType(
                        string.Format(
                            "Zalderex.Product.Aldelor.Data.Robot.{0}, Aldelor PC Client Mini Data, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null", typeName));
                if (result != null)
                {
                    return result;
                }
                // An exception class unknown on this side still resolves here. DearchiveFault then
                // falls back to a plain Exception with the server's message.
                if (typeName.EndsWith("Exception"))
                {
                    return typeof (Exception);
                }
                return null;
            }
            
            protected override object ConstructObject(Type objectType)
            {
                return base.ConstructObject(objectType);
            }

            /// <summary>
            /// Reads a fault in a fixed order, all as strings: the fault marker, the code key and
            /// value, the message key and value, and the detail key. Next come a map marker, the
            /// exception type and one further char. Only the message and the type are used. If
            /// either marker is absent, HessianException is thrown.
            /// </summary>
            protected override Exception DearchiveFault()
            {
                if (m_sourceReader.ReadChar() == (char)HessianConverter.HessianFault)
                {
                    string codeKey = DearchiveString();
                    string code = DearchiveString();
                    string messageKey = DearchiveString();
                    string message = DearchiveString();
                    string detailKey = DearchiveString();
                    if (m_sourceReader.ReadChar() == (char)HessianConverter.HessianMap)
                    {
                        Type exceptionType = DearchiveType();
                        m_sourceReader.ReadChar();
                        // The checks compare exact types, so a subclass such as
                        // LoginOfflimitException matches only its own branch, and the order of the
                        // branches does not change which class is built.
                        if (exceptionType == typeof (DownloadingFailureException))
                        {
                            return new DownloadingFailureException(message);
                        }
                        else if (exceptionType == typeof (UploadingFailureException))
                        {
                            return new UploadingFailureException(message);
                        }
                        else if (exceptionType == typeof (RegistrationFailureException))
                        {
                            return new RegistrationFailureException(message);
                        }
                        else if (exceptionType == typeof (LoginFailureException))
                        {
                            return new LoginFailureException(message);
                        }
                        else if (exceptionType == typeof (LoginOfflimitException))
                        {
                            return new LoginOfflimitException(message);
                        }
                        else if (exceptionType == typeof (LoginException))
                        {
                            return new LoginException(message);
                        }
                        else if (exceptionType == typeof (SessionFailureException))
                        {
                            return new SessionFailureException(message);
                        }
                        else if (exceptionType == typeof (SessionExpiredException))
                        {
                            return new SessionExpiredException(message);
                        }
                        else if (exceptionType == typeof (SessionException))
                        {
                            return new SessionException(message);
                        }
                        else if (exceptionType == typeof (SynchronizationFailureException))
                        {
                            return new SynchronizationFailureException(message);
                        }
                        else if (exceptionType == typeof (BackupingFailureException))
                        {
                            return new BackupingFailureException(message);
                        }
                        else if (exceptionType == typeof (UnclassifiedException))
                        {
                            return new UnclassifiedException(message);
                        }
                        else if (exceptionType == typeof (ExoserviceException))
                        {
                            return new ExoserviceException(message);
                        }
                        else
                        {
                            // Any type without a branch, including null or the plain Exception
                            // from ResolveType's fallback, becomes a plain Exception that carries
                            // only the server's message.
                            return new Exception(message);
                        }
                    }
                }
                throw new HessianException("Data format is invalid.");
            }
            
            protected override object DearchiveReply()
            {
                return base.DearchiveReply();
            }
        }

        /// <summary>
        /// Set by each subclass constructor from its configured URL and used by every remote call
        /// of that instance.
        /// </summary>
        protected ExoserviceInvoker m_exoserviceInvoker;

        public AbstractService()
        {
        }


        /// <summary>
        /// Turns any caught exception into an ExoserviceException. One that already is an
        /// ExoserviceException, including any subclass, is kept as the same object; any other is
        /// wrapped, with the original as the inner exception. In both cases ServiceName is set to
        /// the runtime class name without its namespace, so an AccountService instance yields
        /// AccountService.
        /// </summary>
        protected ExoserviceException StandardizeException(Exception exceptionError)
        {
            ExoserviceException result = null;
            if (exceptionError is ExoserviceException)
            {
                result = (ExoserviceException) exceptionError;
            }
            else
            {
                result = new ExoserviceException(exceptionError.Message, exceptionError);
            }
            string serviceName = GetType().ToString();
            result.ServiceName = serviceName.Substring(serviceName.LastIndexOf('.') + 1);
            return result;
        }
    }

    /// <summary>
    /// Raised when backing up a phonebook fails. DearchiveFault builds it when a server fault names
    /// this type.
    /// </summary>
    public class BackupingFailureException : ExoserviceException
    {
        public BackupingFailureException() : this("Operation of backing up phonebooks fails.")
        {
        }

        public BackupingFailureException(string errorMessage) : base(errorMessage)
        {
        }

        public BackupingFailureException(string errorMessage, Exception innerException) :
            base(errorMessage, innerException)
        {
        }
    }
}
