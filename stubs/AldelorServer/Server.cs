// Part of the stand-in for the Aldelor service (Exoservice and Robotservice), which cannot be had:
// listens on loopback and answers each posted call.
using System;
using System.IO;
using System.Net;
using System.Threading;
using Zalderex.Product.Aldelor.Exoservice;

namespace AldelorServer
{
    /// <summary>
    /// One URL path a service, e.g. /exoservice/Login or /robotservice/Chatting; the session
    /// comes as ";jsessionid=ID" on the path.
    /// </summary>
    public class Server : IDisposable
    {
        private HttpListener m_listener = new HttpListener();
        private Service m_service;
        private TextWriter m_log;

        public Server(string prefix, string seedPath, TextWriter log)
        {
            m_log = log;
            m_service = new Service(seedPath, log);
            m_listener.Prefixes.Add(prefix);
        }

        public void Start()
        {
            m_listener.Start();
            Thread thread = new Thread(Serve);
            thread.IsBackground = true;
            thread.Start();
        }

        public void Dispose()
        {
            m_listener.Close();
        }

        private void Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = m_listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                Answer(context);
            }
        }

        private void Answer(HttpListenerContext context)
        {
            string[] path = context.Request.RawUrl.Split(';');
            string sessionID = null;
            if (path.Length > 1 && path[1].StartsWith("jsessionid="))
                sessionID = path[1].Substring("jsessionid=".Length);
            ReplyArchivation reply = new ReplyArchivation();
            string method = null;
            try
            {
                CallDearchivation call = new CallDearchivation(context.Request.InputStream);
                method = call.DearchiveMethod();
                reply.ArchiveReply(m_service.Call(path[0].Trim('/'), method, sessionID, call.DearchiveArguments()));
            }
            catch (Exception exception)
            {
                Exception fault = exception as ExoserviceException ?? new UnclassifiedException(exception.Message);
                m_log.WriteLine("{0} {1}: {2} {3}", path[0], method, fault.GetType().Name, fault.Message);
                reply = new ReplyArchivation();
                reply.ArchiveFault(fault);
            }
            byte[] body = ((MemoryStream)reply.Result).ToArray();
            context.Response.ContentLength64 = body.Length;
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }
    }
}
