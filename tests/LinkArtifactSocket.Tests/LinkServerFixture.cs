using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Windows.Forms;
using Xunit;

namespace LinkArtifactSocket.Tests
{
    /// <summary>
    /// Starts the stand-in (stubs/LinkServer) on the port of the test run's Host setting, and points
    /// the default proxy at it, as http_proxy does for the program.
    /// </summary>
    public class LinkServerFixture
    {
        public readonly LinkServer.LinkServer Server;

        public LinkServerFixture()
        {
            int port = new Uri(ConfigurationManager.AppSettings["Host"]).Port;
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port + "/", true);

            // As Program.Main and the window do before any check.
            Directory.CreateDirectory(Application.StartupPath + "\\Cache");
            new Form1();

            Server = new LinkServer.LinkServer(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "..", "stubs", "LinkServer", "data"));
            Server.Start(port);
        }
    }

    /// <summary>Every test class that reaches the stand-in or the default proxy belongs here.</summary>
    [CollectionDefinition("LinkServer")]
    public class LinkServerCollection : ICollectionFixture<LinkServerFixture>
    {
    }
}
