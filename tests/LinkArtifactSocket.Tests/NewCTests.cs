/*
 * xUnit tests of the NewC helpers and of WebDownload. The HTTP helpers run against a TestServer
 * that answers through Echo, so the returned text shows the method, body, Cookie and Authorization
 * that reached the server. The remaining tests feed fixed inputs to string cutting, timestamps,
 * hashes, encryption round trips, Unicode escapes, cookie listing, the random range and version
 * reading.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Text;
using Xunit;

namespace LinkArtifactSocket.Tests
{
    public class NewCTests
    {
        /// <summary>Echoes the method, the body and the Cookie and Authorization headers; /gzip answers gzip; /missing answers 404; every answer sets the cookie s=1.</summary>
        private static string Echo(HttpListenerContext context)
        {
            // The cookie set on every answer lets each overload show whether it hands cookies
            // back.
            context.Response.AppendHeader("Set-Cookie", "s=1; path=/");
            if (context.Request.Url.AbsolutePath == "/missing") context.Response.StatusCode = 404;
            // Pipes keep an empty slot for each absent part, e.g. a plain GET echoes GET|||.
            string text = context.Request.HttpMethod + "|" + TestServer.Body(context) + "|" + context.Request.Headers["Cookie"] + "|" + context.Request.Headers["Authorization"];
            if (context.Request.Url.AbsolutePath != "/gzip") return text;
            context.Response.AppendHeader("Content-Encoding", "gzip");
            // Passing true leaves the response stream open for the listener, and disposing the
            // GZipStream here writes the gzip trailer before the answer ends.
            using (GZipStream gzip = new GZipStream(context.Response.OutputStream, CompressionMode.Compress, true))
            {
                byte[] bytes = Encoding.UTF8.GetBytes("压缩 " + text);
                gzip.Write(bytes, 0, bytes.Length);
            }
            // The compressed body is already written, so nothing more is returned.
            return "";
        }

        [Fact]
        public void GET_HTTP_GivesTheBody_GzipToo_AndSendsCookiesAndAuthorization()
        {
            using (TestServer server = new TestServer(Echo))
            {
                string msg;
                // The server's s=1 cookie comes back in the returned container.
                CookieContainer got = NewC.GET_HTTP(server.Url, "", "", "", false, new CookieContainer(), false, out msg);
                Assert.Equal("GET|||", msg);
                Assert.Equal("s=1;", NewC.GetCookieString(got));
                NewC.GET_HTTP(server.Url + "gzip", "", "", "", false, new CookieContainer(), false, out msg);
                Assert.Equal("压缩 GET|||", msg);
                // A cookie string given in place of a container is sent as the Cookie header, so
                // a=1 shows in the echo.
                NewC.GET_HTTP(server.Url, server.Url, "", "", false, "a=1", false, out msg);
                Assert.Equal("GET||a=1|", msg);

                CookieContainer cookies = new CookieContainer();
                Assert.Equal("GET|||", NewC.GET_HTTP(server.Url, server.Url, "", "", false, cookies, false));
                Assert.Equal("s=1;", NewC.GetCookieString(cookies));
                // The given string is sent after "Basic " unchanged.
                Assert.Equal("GET|||Basic YTpi", NewC.GET_HTTP(server.Url, server.Url, "", "", false, new CookieContainer(), "YTpi", false));
                Assert.Equal("GET|||", NewC.GET_HTTP(server.Url, server.Url, "", "", false, new CookieContainer(), 5000, false));
            }
        }

        [Fact]
        public void POST_SITE_DATA_Cookie_SendsTheData_AndHandsBackCookies()
        {
            using (TestServer server = new TestServer(Echo))
            {
                string msg, cookie;
                // The Chinese text in the body reaches the server unchanged.
                CookieContainer cookies = NewC.POST_SITE_DATA_Cookie(server.Url, server.Url, "", "", false, false, new CookieContainer(), "a=链接", false, out msg);
                Assert.Equal("POST|a=链接||", msg);
                Assert.Equal("s=1;", NewC.GetCookieString(cookies));

                // The cookie string goes out as the Cookie header b=2, and any cookies the server
                // sets come back through the last out string.
                NewC.POST_SITE_DATA_Cookie(server.Url, server.Url, "", "", false, false, "b=2", "x=1", false, out msg, out cookie);
                Assert.Equal("POST|x=1|b=2|", msg);
            }
        }

        [Fact]
        public void Requests_WithRetError_GiveTheCode999Reply_OnFailure()
        {
            using (TestServer server = new TestServer(Echo))
            {
                string msg;
                // With the flag true, a 404 gives a JSON reply with Code -999 instead of the body.
                NewC.GET_HTTP(server.Url + "missing", "", "", "", false, new CookieContainer(), true, out msg);
                Assert.StartsWith("{\"Code\":-999,\"Msg\":\"", msg);
                NewC.POST_SITE_DATA_Cookie(server.Url + "missing", "", "", "", false, false, new CookieContainer(), "", true, out msg);
                // JsonToDictionary reads that reply, and Code comes back as an int.
                Assert.Equal(-999, (int)JsonToDictionary.ToDictionary(msg)["Code"]);
                // With the flag false, the same failure leaves msg empty.
                NewC.GET_HTTP(server.Url + "missing", "", "", "", false, new CookieContainer(), false, out msg);
                Assert.Equal("", msg);
            }
        }

        [Fact]
        public void WebDownload_EndsARequestAfterItsTimeout()
        {
            // The handler sleeps ten seconds, far past the 500 ms timeout, so only the timeout can
            // end the request.
            using (TestServer server = new TestServer(context => { System.Threading.Thread.Sleep(10000); return ""; }))
            {
                Stopwatch watch = Stopwatch.StartNew();
                WebException ex = Assert.Throws<WebException>(() => new WebDownload(500).DownloadString(server.Url));
                Assert.Equal(WebExceptionStatus.Timeout, ex.Status);
                // Less than five seconds shows that the timeout, not the handler, ended the wait.
                Assert.True(watch.Elapsed < TimeSpan.FromSeconds(5));
            }
        }

        [Fact]
        public void Strings_AreCutBetweenMarkers_AndEmptyWhenAMarkerIsMissing()
        {
            // With false the markers stay in the result, and only the first pair is taken.
            Assert.Equal("<x>1</x>", NewC.GetString("<x>1</x><x>2</x>", "<x>", "</x>", false, 0));
            // A missing end marker or start marker gives an empty string.
            Assert.Equal("", NewC.GetString("<x>1", "<x>", "</x>", true, 0));
            Assert.Equal("", NewC.GetString("1</x>", "<x>", "</x>", true, 0));
            // GetLastString takes the last pair and also needs both markers.
            Assert.Equal("2", NewC.GetLastString("<x>1</x><x>2</x>", "<x>", "</x>", true, 0));
            Assert.Equal("", NewC.GetLastString("<x>1</x><x>2", "<x>", "</x>", true, 0));
            // The two-argument GetString reads VALUE from NAME[VALUE]<@@>, the form SetString
            // builds; arrays of unequal length give an error string instead of an exception.
            Assert.Equal("张三", NewC.GetString("用户名[张三]<@@>", "用户名"));
            Assert.Equal("", NewC.GetString("用户名[张三", "用户名"));
            Assert.Equal("用户名[张三]<@@>年龄[20]<@@>", NewC.SetString(new[] { "用户名", "年龄" }, new[] { "张三", "20" }));
            Assert.Equal("Error:两端数据数量不一致;", NewC.SetString(new[] { "用户名" }, new string[0]));
        }

        [Fact]
        public void TimeStamps_CountSecondsSince1970_AndBack()
        {
            // A local time with whole seconds survives the trip through a seconds timestamp.
            DateTime now = new DateTime(2026, 12, 14, 8, 30, 15);
            Assert.Equal(now, NewC.GetTime(NewC.ConvertDateTimeInt(now).ToString()));
            // One minute after the epoch shifted to local time gives 60, so the count is in
            // seconds from that local epoch.
            Assert.Equal(60, NewC.ConvertDateTimeInt(TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1)).AddMinutes(1)));
        }

        [Fact]
        public void Hashes_AndEncryption_RoundTrip()
        {
            // Get_MD5 gives upper-case hex, and with true only the 16 characters from position 8,
            // e.g. 3CD24FB0D6963F7D for "abc".
            Assert.Equal("900150983CD24FB0D6963F7D28E17F72", NewC.Get_MD5("abc", false));
            Assert.Equal("3CD24FB0D6963F7D", NewC.Get_MD5("abc", true));
            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", BitConverter.ToString(NewC.MakeMD5(Encoding.ASCII.GetBytes("abc"))).Replace("-", "").ToLower());

            byte[] data = Encoding.UTF8.GetBytes("数据");
            // The byte and string overloads, with a given key or the default one, each return what
            // they encrypted, and a different key must not give the text back.
            Assert.Equal(data, NewC.Decrypt(NewC.Encrypt(data, Encoding.UTF8.GetBytes("k")), Encoding.UTF8.GetBytes("k")));
            Assert.Equal(data, NewC.Decrypt(NewC.Encrypt(data)));
            Assert.Equal("文字", NewC.Decrypt(NewC.Encrypt("文字")));
            Assert.Equal("文字", NewC.Decrypt(NewC.Encrypt("文字"), Encoding.Default));
            Assert.Equal("文字", NewC.Decrypt(NewC.Encrypt("文字", "key1"), "key1"));
            Assert.Equal("文字", NewC.Decrypt(NewC.Encrypt("文字", "key1"), "key1", Encoding.Default));
            Assert.NotEqual("文字", NewC.Decrypt(NewC.Encrypt("文字", "key1"), "key2"));
        }

        [Fact]
        public void Unicode_EscapesAndBack()
        {
            Assert.Equal("\\u4e2d\\u0041", NewC.ToUnicode("中A"));
            Assert.Equal("中A", NewC.ToGB2312("\\u4e2d\\u0041"));
        }

        [Fact]
        public void GetCookieString_ListsEveryCookie()
        {
            CookieContainer cookies = new CookieContainer();
            cookies.Add(new Cookie("a", "1", "/", "example.com"));
            cookies.Add(new Cookie("b", "2", "/", "example.com"));
            Assert.Equal("a=1;b=2;", NewC.GetCookieString(cookies));
            // null gives an empty string instead of an exception.
            Assert.Equal("", NewC.GetCookieString(null));
        }

        [Fact]
        public void RandomNumber_StaysInRange_AndVersion_IsReadOrZero()
        {
            for (int i = 0; i < 100; i++)
            {
                // The upper bound is exclusive, so 5 to 8 gives only 5, 6 or 7.
                Assert.InRange(NewC.Get_Rand_Int(5, 8), 5, 7);
            }
            // A file that does not exist gives "0" instead of an exception.
            Assert.Equal("1.0.0.0", NewC.Get_Version(typeof(NewC).Assembly.Location));
            Assert.Equal("0", NewC.Get_Version(Path.Combine(Path.GetTempPath(), "no-such-file.exe")));
        }
    }
}
