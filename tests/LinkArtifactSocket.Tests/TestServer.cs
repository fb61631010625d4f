/*
 * Runs a local HTTP server for tests. The constructor picks a free loopback port, starts an
 * HttpListener on it and starts a background thread. That thread accepts requests one at a time
 * and hands each to the thread pool. There the handler's string is written back as the UTF-8
 * response body. Body lets a handler read the request text, and Dispose closes the listener.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace LinkArtifactSocket.Tests
{
    /// <summary>An HttpListener on 127.0.0.1 and a free port that answers each request with handler's text.</summary>
    public sealed class TestServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        public readonly string Url;

        public TestServer(Func<HttpListenerContext, string> handler)
        {
            // The URL needs its trailing slash, since HttpListener only accepts prefixes that end
            // in one.
            Url = "http://127.0.0.1:" + FreePort() + "/";
            listener.Prefixes.Add(Url);
            listener.Start();
            // IsBackground keeps this endless accept loop from holding the test process open after
            // the tests finish.
            new Thread(() =>
            {
                while (true)
                {
                    HttpListenerContext context = listener.GetContext();
                    // Each request goes to the thread pool, so a slow handler does not hold up the
                    // accept loop.
                    ThreadPool.QueueUserWorkItem(state =>
                    {
                        try
                        {
                            byte[] body = Encoding.UTF8.GetBytes(handler(context));
                            context.Response.OutputStream.Write(body, 0, body.Length);
                            // Closing the response sends it to the client.
                            context.Response.Close();
                        }
                        catch (Exception)
                        {
                        }
                    });
                }
            }) { IsBackground = true }.Start();
        }

        public static int FreePort()
        {
            // Binding to port 0 makes the OS choose an unused port. Stop then frees it for the
            // HttpListener.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        public static string Body(HttpListenerContext context)
        {
            // StreamReader reads the request body as UTF-8 unless a byte-order mark says
            // otherwise.
            return new StreamReader(context.Request.InputStream).ReadToEnd();
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
