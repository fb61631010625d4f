using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace LinkArtifactSocket.Tests
{
    /// <summary>
    /// Tests in one xUnit collection run one at a time, so the shared server's Memos and Monitors
    /// are not changed by two tests at once.
    /// </summary>
    [Collection("LinkServer")]
    public class DetectionTests
    {
        private readonly LinkServer.LinkServer server;

        public DetectionTests(LinkServerFixture fixture)
        {
            server = fixture.Server;
        }

        private static T Find<T>(Form1 form, string name) where T : Control
        {
            // The search covers nested controls too; an unknown name leaves the array empty and
            // [0] throws IndexOutOfRangeException.
            return (T)form.Controls.Find(name, true)[0];
        }

        /// <summary>Presses the window's button and pumps its messages until the list has the lines.</summary>
        private static string[] Press(Form1 form, int lines)
        {
            // Showing the window creates the list's handle, which the worker's BeginInvoke calls
            // need.
            form.Show();
            Find<Button>(form, "button1").PerformClick();
            ListBox list = Find<ListBox>(form, "listBox1");
            Stopwatch watch = Stopwatch.StartNew();
            // DoEvents runs the queued adds; after 90 seconds the loop gives up, and the assertion
            // then shows whatever lines did arrive.
            while (list.Items.Count < lines && watch.Elapsed < TimeSpan.FromSeconds(90))
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return list.Items.Cast<string>().ToArray();
        }

        [Fact]
        public void Button_ChecksEveryPass_AndTheServerHoldsAMemoForEach()
        {
            // Earlier tests may already have set memos, so clearing first makes the final key
            // check count only this press.
            lock (server.Memos) server.Memos.Clear();
            using (Form1 form = new Form1())
            {
                Assert.Equal(new[] { "1 检测完成", "2 检测完成", "3 检测完成" }, Press(form, 3));
            }
            // The list reaches three lines only after Go has returned for each pass, so the memos
            // are in place by now.
            Assert.Equal(new[] { 1, 2, 3 }, server.Memos.Keys.OrderBy(id => id));
        }

        [Fact]
        public void Button_ShowsGetAllMemosError_WhenTheServerCannotBeRead()
        {
            string endpoint = AppConfig.GetAllMemo;
            // The endpoint is pointed at a local port from TestServer.FreePort; the first
            // assertion shows the call then throws, and the window must list exactly that message.
            AppConfig.GetAllMemo = "http://127.0.0.1:" + TestServer.FreePort() + "/ClientAPI/Pass/GetAllMemo";
            try
            {
                string message = Assert.ThrowsAny<Exception>(() => Detection.GetAllMemo()).Message;
                using (Form1 form = new Form1())
                {
                    Assert.Equal(new[] { message }, Press(form, 1));
                }
            }
            finally
            {
                // The static endpoint is restored even when an assertion fails; otherwise later
                // tests would reach the wrong port.
                AppConfig.GetAllMemo = endpoint;
            }
        }

        [Fact]
        public void Go_SendsTheMemoOfBothDirections()
        {
            // Each pass is checked in turn, so each memo asserted below was set by these calls and
            // not by the button test.
            Detection.Go(1);
            Detection.Go(2);
            Detection.Go(3);
            Assert.Equal("正常", server.Memos[1]);
            Assert.Equal("\r\n系统检测到http://www.site-c.com链接中包含'nofollow'属性", server.Memos[2]);
            Assert.Equal("\r\n系统检测到 http://www.site-d.com 无回链或无法访问导致抓取失败。", server.Memos[3]);
        }

        [Fact]
        public void GetAllMemo_GivesAPassInfoPerPass()
        {
            Assert.Equal(new[] { 1, 2, 3 }, Detection.GetAllMemo().Select(pass => pass.ID));
        }

        [Fact]
        public void GetLink_Chinaz_Com_FindsOnlyFollowedLinks()
        {
            // The second pair is expected to fail, because only links without nofollow count.
            Assert.True(Detection.GetLink_Chinaz_Com("http://www.site-a.com", "http://www.site-b.com", true));
            Assert.False(Detection.GetLink_Chinaz_Com("http://www.site-c.com", "http://www.site-a.com", true));
        }

        [Fact]
        public void IsTrue_ReadsTheCacheOnlyBeforeItsExpiry()
        {
            string cache = Path.Combine(Application.StartupPath, "Cache");
            // The cache keeps the page under the host's name and its expiry as a seconds timestamp
            // in Time_HOST; five minutes ahead makes the cached page count.
            File.WriteAllText(Path.Combine(cache, "www.cached-site.com"), "<a href=\"http://www.site-b.com/\">B</a>");
            File.WriteAllText(Path.Combine(cache, "Time_www.cached-site.com"), NewC.ConvertDateTimeInt(DateTime.Now.AddMinutes(5)).ToString());
            Assert.Equal(1, Detection.IsTrue("www.cached-site.com", "www.site-b.com").Code);

            // An expiry one minute past makes the cache unusable, and the check is then expected
            // to fail.
            File.WriteAllText(Path.Combine(cache, "Time_www.cached-site.com"), NewC.ConvertDateTimeInt(DateTime.Now.AddMinutes(-1)).ToString());
            Assert.Equal(-1, Detection.IsTrue("www.cached-site.com", "www.site-b.com", 0).Code);
        }

        [Fact]
        public void IsTrue_AppendsAnUnreadPageToErrorTxt_UnlessIsJCIsSet()
        {
            string errorFile = Path.Combine(Application.StartupPath, "Error.txt");
            // Deleting the file first makes it hold only what this test appends.
            File.Delete(errorFile);
            using (Form1 form = new Form1())
            {
                ReturnData rd = Detection.IsTrue("www.site-d.com", "www.site-a.com", 0);
                Assert.Equal(-1, rd.Code);
                Assert.Equal("系统检测到 http://www.site-d.com 无回链或无法访问导致抓取失败。", rd.Msg);
                Assert.Equal("http://www.site-d.com\r\n", File.ReadAllText(errorFile));

                // This window is Form1.caozuo, so checking the box sets the IsJC that IsTrue
                // reads, and the second failure leaves the file as it was.
                Find<CheckBox>(form, "checkBox1").Checked = true;
                Detection.IsTrue("www.site-d.com", "www.site-a.com", 0);
                Assert.Equal("http://www.site-d.com\r\n", File.ReadAllText(errorFile));
            }
        }

        [Fact]
        public void IsTrue_CountsALinkOnlyTheServiceFinds_AndWritesIsTool()
        {
            string toolFile = Path.Combine(Application.StartupPath, "IsTool");
            File.Delete(toolFile);
            // Site A links to Site E over https, which the crawler's pattern does not take.
            Assert.Equal(1, Detection.IsTrue("www.site-a.com", "www.site-e.com").Code);
            // IsTool holds the site whose link only the service found, with no line break.
            Assert.Equal("http://www.site-a.com", File.ReadAllText(toolFile));
        }

        [Fact]
        public void IsTrue_FailsALinkShownOnlyWithoutTheSpidersAgent()
        {
            // The link appears only to requests without a User-Agent, and IsTrue must report that
            // difference as blocking the spider.
            using (TestServer site = new TestServer(context => context.Request.UserAgent == null ? "<a href=\"http://www.site-b.com/\">B</a>" : "<p>no links</p>"))
            {
                ReturnData rd = Detection.IsTrue(site.Url.TrimEnd('/'), "www.site-b.com", 0);
                Assert.Equal(-1, rd.Code);
                Assert.Equal("系统检测到" + site.Url.TrimEnd('/') + "屏蔽百度蜘蛛。", rd.Msg);
            }
        }
    }

    [Collection("LinkServer")]
    public class PlatformTests
    {
        private readonly LinkServer.LinkServer server;

        public PlatformTests(LinkServerFixture fixture)
        {
            server = fixture.Server;
        }

        [Fact]
        public void AddMonitorList_SendsEncryptedFigures_AndGivesTheServersCodeAndMsg()
        {
            ReturnData rd = AddMonitorList.AddMonitorList_(7, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12);
            Assert.Equal(1, rd.Code);
            Assert.Equal("monitor record saved", rd.Msg);
            Assert.Equal(new[] { 7, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12 }, server.Monitors.Last().Values);
        }

        [Fact]
        public void Get_Prefix_GivesTheServersAnswer()
        {
            Assert.Equal("http://www.site-a.com", new WebPrefix().Get_Prefix("www.site-a.com/about.html"));
        }

        [Fact]
        public void EncryptData_En_DecryptsOnlyWithTheSameTime()
        {
            // The text mixes a space, Chinese and the characters +, / and =, which URL encoding
            // must carry through; a key built from another time must not give it back.
            string field = EncryptData.En("token 令牌+/=", 1700000000);
            Assert.Equal("token 令牌+/=", NewC.Decrypt(System.Web.HttpUtility.UrlDecode(field), AppConfig.Key + 1700000000));
            Assert.NotEqual("token 令牌+/=", NewC.Decrypt(System.Web.HttpUtility.UrlDecode(field), AppConfig.Key + 1700000001));
        }
    }
}
