// A stand-in, not the real thing: one small HTTP server that plays the link-exchange platform's
// server (the AppConfig routes the program calls), the external link-check service
// (link.chinaz.com) and the web sites whose links are checked, all from its data folder.
// The program reaches the service and the sites through it as its HTTP proxy.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using System.Web.Script.Serialization;
using LinkArtifactSocket;

namespace LinkServer
{
    public class LinkServer
    {
        private static readonly string[] Figures = { "BaiDuRecord", "BaiDuSite", "BaiDuTime", "BaiDuBackLinks", "GoogleRecord", "A360Record", "A360Time", "ZZBR", "AZBR", "PR", "OutLinks", "WebStauts" };

        private readonly string dataFolder;
        private readonly HttpListener listener = new HttpListener();
        private readonly HashSet<string> issuedForms = new HashSet<string>();

        /// <summary>PassID, Url and ToUrl of each line of passes.txt.</summary>
        public readonly List<string[]> Passes;
        /// <summary>The memo last set for each pass.</summary>
        public readonly Dictionary<int, string> Memos = new Dictionary<int, string>();
        /// <summary>Each monitoring record received, decrypted.</summary>
        public readonly List<Dictionary<string, int>> Monitors = new List<Dictionary<string, int>>();

        public LinkServer(string dataFolder)
        {
            this.dataFolder = dataFolder;
            Passes = File.ReadAllLines(Path.Combine(dataFolder, "passes.txt"))
                .Where(line => line.Trim() != "")
                .Select(line => line.Split(',').Select(part => part.Trim()).ToArray())
                .ToList();
        }

        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8080;
            new LinkServer(args.Length > 1 ? args[1] : Path.Combine("stubs", "LinkServer", "data")).Start(port);
            Console.WriteLine("LinkServer: listening on port {0}", port);
            Thread.Sleep(Timeout.Infinite);
        }

        public void Start(int port)
        {
            listener.Prefixes.Add("http://*:" + port + "/");
            listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    Handle(listener.GetContext());
                }
            }) { IsBackground = true }.Start();
        }

        private void Handle(HttpListenerContext context)
        {
            try
            {
                HttpListenerRequest request = context.Request;
                string body = new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd();
                NameValueCollection form = HttpUtility.ParseQueryString(body);
                string path = request.Url.AbsolutePath;
                string answer;
                if (path.EndsWith("/ClientAPI/Pass/GetAllMemo")) answer = GetAllMemo();
                else if (path.EndsWith("/ClientAPI/Pass/GetPassInfo")) answer = GetPassInfo(form);
                else if (path.EndsWith("/ClientAPI/Pass/SetPsasMemo")) answer = SetPsasMemo(form);
                else if (path.EndsWith("/ClientAPI/Monitor/AddMonitorList")) answer = AddMonitorList(form);
                else if (path.EndsWith("/ClientAPI/Web/GetWebPrefix")) answer = GetWebPrefix(form);
                else if (request.Url.Host == "link.chinaz.com") answer = request.HttpMethod == "POST" ? LinkCheck(form) : LinkCheckForm(request.QueryString["wd"]);
                else answer = ReadPage(request.Url.Host, path == "/" ? "index.html" : path.TrimStart('/'));

                if (answer == null)
                {
                    context.Response.StatusCode = 404;
                    answer = "Not Found";
                }
                byte[] bytes = Encoding.UTF8.GetBytes(answer);
                context.Response.ContentType = "text/html; charset=utf-8";
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            }
            catch (Exception ex)
            {
                Console.WriteLine("LinkServer: " + ex.Message);
            }
            finally
            {
                context.Response.Close();
            }
        }

        /// <summary>A form field decrypted with the key and the time sent beside it, as EncryptData.En made it; "" when it does not decrypt.</summary>
        private static string Field(NameValueCollection form, string name)
        {
            return NewC.Decrypt(form[name] ?? "", AppConfig.Key + form["time"]);
        }

        private static string Json(int code, string msg, object list = null)
        {
            var answer = new Dictionary<string, object> { { "Code", code }, { "Msg", msg } };
            if (list != null) answer["List"] = list;
            return new JavaScriptSerializer().Serialize(answer);
        }

        private string GetAllMemo()
        {
            return Json(1, "", Passes.Select(pass => int.Parse(pass[0])).Select(id => new Dictionary<string, object>
            {
                { "PassID", id },
                { "Memo", Memos.ContainsKey(id) ? Memos[id] : "" }
            }).ToList());
        }

        private string GetPassInfo(NameValueCollection form)
        {
            string id = Field(form, "passid");
            if (id == "") return Json(-1, "passid does not decrypt", new object[0]);
            string[] pass = Passes.FirstOrDefault(item => item[0] == id);
            if (pass == null) return Json(-1, "no pass " + id, new object[0]);
            return Json(1, "", new[] { new Dictionary<string, object> { { "Url", pass[1] }, { "ToUrl", pass[2] } } });
        }

        private string SetPsasMemo(NameValueCollection form)
        {
            string id = Field(form, "passid"), memo = Field(form, "Memo");
            if (id == "" || memo == "") return Json(-1, "passid or Memo does not decrypt");
            if (!Passes.Any(item => item[0] == id)) return Json(-1, "no pass " + id);
            lock (Memos) Memos[int.Parse(id)] = memo;
            Console.WriteLine("SetPsasMemo {0}: {1}", id, memo);
            return Json(1, "memo saved");
        }

        private string AddMonitorList(NameValueCollection form)
        {
            var record = new Dictionary<string, int>();
            foreach (string name in new[] { "WebID" }.Concat(Figures))
            {
                int value;
                if (!int.TryParse(Field(form, name), out value)) return Json(-1, name + " does not decrypt to a number");
                record[name] = value;
            }
            lock (Monitors) Monitors.Add(record);
            Console.WriteLine("AddMonitorList " + string.Join(" ", record.Select(item => item.Key + "=" + item.Value)));
            return Json(1, "monitor record saved");
        }

        private static string GetWebPrefix(NameValueCollection form)
        {
            string url = Field(form, "Url");
            if (url == "") return Json(-1, "Url does not decrypt");
            return new Uri(url.Contains("://") ? url : "http://" + url).GetLeftPart(UriPartial.Authority);
        }

        private string LinkCheckForm(string site)
        {
            string viewState = Guid.NewGuid().ToString("N");
            lock (issuedForms) issuedForms.Add(viewState);
            return "<html><body><form method=\"post\" action=\"/\">\r\n"
                + "<input type=\"hidden\" name=\"__VIEWSTATE\" value=\"" + viewState + "\" />\r\n"
                + "<input type=\"hidden\" name=\"__EVENTVALIDATION\" value=\"" + HttpUtility.HtmlAttributeEncode(site) + "\" />\r\n"
                + "<input type=\"text\" name=\"txtSiteUrl\" value=\"" + HttpUtility.HtmlAttributeEncode(site) + "\" />\r\n"
                + "</form></body></html>";
        }

        /// <summary>One linkdomain span for each host that the site's page links to without nofollow.</summary>
        private string LinkCheck(NameValueCollection form)
        {
            lock (issuedForms)
            {
                if (!issuedForms.Remove(form["__VIEWSTATE"] ?? "")) return "<html><body>The form has expired.</body></html>";
            }
            string site = Regex.Replace(form["txtSiteUrl"] ?? "", "^https?://", "", RegexOptions.IgnoreCase).Split('/')[0].ToLower();
            string page = ReadPage(site, "index.html") ?? "";
            var hosts = new List<string>();
            foreach (Match anchor in Regex.Matches(page, @"<a\s[^>]*>", RegexOptions.IgnoreCase))
            {
                Match href = Regex.Match(anchor.Value, @"href\s*=\s*[""']?(https?://[^""'\s>]+)", RegexOptions.IgnoreCase);
                if (href.Success && !anchor.Value.ToLower().Contains("nofollow")) hosts.Add(new Uri(href.Groups[1].Value).Host);
            }
            return "<html><body>" + string.Concat(hosts.Distinct().Select(host => "<span name=\"linkdomain\">" + host + "</span>")) + "</body></html>";
        }

        /// <summary>sites/HOST/PATH of the data folder, or null when there is none.</summary>
        private string ReadPage(string host, string path)
        {
            // This stub answers any host not routed above from these files instead of fetching the
            // live site, as a real proxy would, so a site with no file gives 404.
            string file = Path.Combine(dataFolder, "sites", host, path);
            return File.Exists(file) ? File.ReadAllText(file, Encoding.UTF8) : null;
        }
    }
}
