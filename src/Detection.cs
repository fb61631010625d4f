/*
 * Checks that two pages link to each other and stores the outcome as a memo on the server. Go
 * reads a pass's Url and ToUrl, runs IsTrue in both directions, and posts either "正常" or the
 * failure messages to SetPsasMemo. IsTrue looks for an anchor pointing at the link in several
 * ways, in order: cached or spider-agent page text, a second download, a third-party link query
 * via GetLink_Chinaz_Com, and finally a plain download. It retries with one-second pauses.
 * SaveCache and CachePath keep page text and an expiry time in files under the Cache folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace LinkArtifactSocket
{
    /// <summary>
    /// 检测
    /// </summary>
    public static class Detection
    {
        public static string FF4Url = "";
        public static string FF4Html = "";

        private static Dictionary<string, Data> DDList = new Dictionary<string, Data>();

        /// <summary>
        /// 执行检测
        /// </summary>
        public static void Go(int PassID)
        {
            try
            {
                string returnValue;
                // This timeInt is reused for the memo post below, so both requests carry the same
                // time value.
                int timeInt = NewC.ConvertDateTimeInt(DateTime.Now.AddMinutes(5));
                string postData = string.Format("time={0}&token={1}&passid={2}",
                                         timeInt,
                                         EncryptData.En(AppConfig.Token, timeInt),
                                         EncryptData.En(PassID.ToString(), timeInt));
                NewC.POST_SITE_DATA_Cookie(AppConfig.GetPassInfo, AppConfig.GetPassInfo, string.Empty, string.Empty, false, false, new CookieContainer(), postData, true, out returnValue);
                Dictionary<string, object> dicList = JsonToDictionary.ToDictionary(returnValue);
                string url = "", toUrl = "";
                // A reply without a List entry, or with one that is not a list, throws and is
                // caught by the outer catch, so no memo is posted. Only the last item's Url and
                // ToUrl survive the loop.
                foreach (Dictionary<string, object> item in (List<Dictionary<string, object>>)dicList["List"])
                {
                    try
                    {
                        url = item["Url"].ToString();
                        toUrl = item["ToUrl"].ToString();
                    }
                    catch
                    {
                    }
                }

                // Both directions are checked: url's page must link to toUrl, and toUrl's page
                // must link back to url.
                ReturnData rdPass = IsTrue(url, toUrl);
                ReturnData rdWeb = IsTrue(toUrl, url);
                string msg;
                if(rdPass.Code == 1 && rdWeb.Code == 1)
                {
                    msg = "正常";
                }
                else
                {

                    // On failure the memo joins both messages with CRLF; one of them may be empty.
                    msg = string.IsNullOrEmpty(rdWeb.Msg) ? rdWeb.Msg + "\r\n" + rdPass.Msg : rdPass.Msg + "\r\n" + rdWeb.Msg;
                }
                postData = string.Format("time={0}&token={1}&passid={2}&Memo={3}",
                                         timeInt,
                                         EncryptData.En(AppConfig.Token, timeInt),
                                         EncryptData.En(PassID.ToString(), timeInt),
                                         EncryptData.En(msg, timeInt));

                // The reply to the memo post is not read.
                NewC.POST_SITE_DATA_Cookie(AppConfig.SetPsasMemo, AppConfig.SetPsasMemo, string.Empty, string.Empty, false, false, new CookieContainer(), postData, true, out returnValue);
            }
            catch
            {
            }
        }

        /// <summary>
        /// 判断是否可以
        /// </summary>
        /// <param name="Url">检查反向</param>
        /// <param name="Link">链接</param>
        public static ReturnData IsTrue(string Url, string Link, int MaxErrorNumber = 1)
        {
            // Number counts passes. With the default MaxErrorNumber of 1 the loop runs twice: pass
            // 0 fails, sleeps one second and sets Number to 1; pass 1 fails and 1 >= 1 breaks.
            int Number = 0;
            ReturnData rd;
            string Text;
            while (true)
            {
                // rd and Text are reset on each pass, so the message checked after the loop comes
                // only from the last pass.
                rd = new ReturnData();
                rd.Msg = "";
                Text = "";
                Url = Url.ToLower().Replace("http://", "");

                if (!Url.ToLower().StartsWith("http://")) Url = "http://" + Url;
                Link = Link.ToLower().Replace("http://", "");
                Link = "http://" + Link;
                // The cache file is named after Url without its scheme, and its expiry file has a
                // "Time_" prefix. A null from CachePath turns caching off for this Url.
                string cacheFile = CachePath(Url.ToLower().Replace("http://", ""));
                string timeFile = CachePath("Time_" + Url.ToLower().Replace("http://", ""));
                // Cached text is used only when both files exist and the stored time, read back by
                // NewC.GetTime, is still in the future. SaveCache writes a time five minutes
                // ahead.
                if (cacheFile != null && timeFile != null && File.Exists(cacheFile) && File.Exists(timeFile) && NewC.GetTime(File.ReadAllText(timeFile, Encoding.UTF8)) > DateTime.Now)
                {
                    Text = File.ReadAllText(cacheFile, Encoding.UTF8);
                }
                else
                {
                    NewC.GET_HTTP(Url, Url, "", "Mozilla/5.0 (compatible; Baiduspider/2.0; +http://www.baidu.com/search/spider.html)", false, new CookieContainer(), false, out Text);
                    // Line breaks are removed so the non-greedy anchor pattern, whose dot does not
                    // cross newlines, can match anchors written over several lines. Only script
                    // blocks that open with a bare <script> tag are stripped.
                    Text = Text.Replace("\n", "");
                    Text = Text.Replace("\r", "");
                    Text = Regex.Replace(Text, "<script>[\\s\\S]*?</script>", "", RegexOptions.IgnoreCase);

                }

                MatchCollection mc = Regex.Matches(Text, @"<a .*?</a>", RegexOptions.IgnoreCase);
                foreach (var item in mc)
                {
                    if (item.ToString().ToLower().Replace("'", "\"").Replace(" ", "").Replace("href=", "\"").Replace("'", "\"").Contains("\"" + Link.ToLower()))

                    {
                        if (!item.ToString().ToLower().Contains("http://"))
                        {

                            rd.Code = -1;
                            rd.Msg = "系统检测到" + Url + "链接没有加上'http://'";
                        }
                        else if (item.ToString().ToLower().Contains("nofollow"))
                        {

                            rd.Code = -1;
                            rd.Msg = "系统检测到" + Url + "链接中包含'nofollow'属性";
                        }

                        else
                        {
                            return SaveCache(rd, Url, Text);
                        }
                    }
                }

                // Second attempt: while the cache is still valid it rereads the same text;
                // otherwise it calls UploadString with an empty body, decoding with the system
                // default encoding. A failed request gives empty text.
                if (cacheFile != null && timeFile != null && File.Exists(cacheFile) && File.Exists(timeFile) && NewC.GetTime(File.ReadAllText(timeFile, Encoding.UTF8)) > DateTime.Now)
                {
                    Text = File.ReadAllText(cacheFile, Encoding.UTF8);
                }
                else
                {
                    WebDownload wc = new WebDownload();
                    wc.Encoding = Encoding.Default;
                    wc.Headers.Add("user-agent", "Mozilla/5.0 (compatible; Baiduspider/2.0; +http://www.baidu.com/search/spider.html)");
                    wc.Headers.Add("Accept-Language", "zh-CN");
                    try
                    {
                        Text = wc.UploadString(Url, "");
                    }
                    catch
                    {
                        Text = "";
                    }
                    Text = Text.Replace("\n", "");
                    Text = Text.Replace("\r", "");
                    Text = Regex.Replace(Text, "<script>[\\s\\S]*?</script>", "", RegexOptions.IgnoreCase);

                }

                MatchCollection mcs = Regex.Matches(Text, @"<a .*?</a>", RegexOptions.IgnoreCase);

                foreach (var item in mcs)
                {
                    if (item.ToString().ToLower().Replace("'", "\"").Replace(" ", "").Replace("href=", "\"").Replace("'", "\"").Contains("\"" + Link.ToLower()))

                    {
                        if (!item.ToString().ToLower().Contains("http://"))
                        {

                            rd.Code = -1;
                            rd.Msg = "系统检测到" + Url + "链接没有加上'http://'";
                        }
                        else if (item.ToString().ToLower().Contains("nofollow"))
                        {

                            rd.Code = -1;
                            rd.Msg = "系统检测到" + Url + "链接中包含'nofollow'属性";
                        }

                        else
                        {
                            return SaveCache(rd, Url, Text);
                        }
                    }
                }

                // If the page is still empty after both attempts, Url is appended to Error.txt in
                // the startup folder unless Form1.caozuo.IsJC is set.
                if (Text == string.Empty)
                {
                    if (!Form1.caozuo.IsJC)
                    {
                        try
                        {
                            File.AppendAllText(Application.StartupPath + "\\Error.txt", Url + "\r\n");
                        }
                        catch
                        {
                        }
                    }
                }

                // When the third-party query lists the link, the result is success. Nothing is
                // cached in that case, and Url overwrites the IsTool file in the startup folder.
                if (GetLink_Chinaz_Com(Url, Link, true))
                {
                    rd.Msg = "";
                    rd.Code = 1;
                    File.WriteAllText(Application.StartupPath + "//IsTool", Url);
                    return rd;
                }

                // This download sends no spider user agent and bypasses caching. A match here that
                // the spider-agent fetches did not find produces the message that the site blocks
                // the spider.
                WebDownload wcs = new WebDownload();
                wcs.Encoding = Encoding.UTF8; //指定下载后进行解码的文本编码
                wcs.CachePolicy = new System.Net.Cache.HttpRequestCachePolicy(System.Net.Cache.HttpRequestCacheLevel.NoCacheNoStore); //不使用缓存
                wcs.Headers.Add("Accept-Language", "zh-CN");
                try
                {
                    Text = wcs.UploadString(Url, "");
                }
                catch
                {
                    Text = "";
                }
                Text = Text.Replace("\n", "");
                Text = Text.Replace("\r", "");
                Text = Regex.Replace(Text, "<script>[\\s\\S]*?</script>", "", RegexOptions.IgnoreCase);

                MatchCollection ms = Regex.Matches(Text, @"<a .*?href.*?=.*?</a>", RegexOptions.IgnoreCase);
                foreach (var item in ms)
                {
                    // This is checked only while no http or nofollow message was recorded in this
                    // pass, so such a message takes precedence.
                    if (rd.Msg == string.Empty && item.ToString().ToLower().Replace("'", "\"").Replace(" ", "").Replace("href=", "\"").Replace("'", "\"").Contains("\"" + Link.ToLower()))

                    {
                        rd.Code = -1;
                        rd.Msg = "系统检测到" + Url + "屏蔽百度蜘蛛。";
                        return rd;
                    }
                }

                if (Number >= MaxErrorNumber) break;
                System.Threading.Thread.Sleep(1000);
                Number++;
            }

            // If every pass ends without a message, the generic "no backlink or unreachable" text
            // is used. Otherwise the last pass's http or nofollow message is returned with Code
            // -1.
            if (rd.Msg == string.Empty)
            {
                rd.Code = -1;
                rd.Msg = "系统检测到 " + Url + " 无回链或无法访问导致抓取失败。";
            }

            return rd;
        }

        /// <summary>
        /// 检测通过，缓存页面内容
        /// </summary>
        private static ReturnData SaveCache(ReturnData rd, string Url, string Text)
        {
            // Empty text is not cached, but the result is still success. Write failures are
            // swallowed, and the expiry file stores the integer time five minutes ahead.
            if (Text != "")
            {
                try
                {
                    string cacheFile = CachePath(Url.ToLower().Replace("http://", ""));
                    string timeFile = CachePath("Time_" + Url.ToLower().Replace("http://", ""));
                    if (cacheFile != null && timeFile != null)
                    {
                        File.WriteAllText(cacheFile, Text, Encoding.UTF8);
                        File.WriteAllText(timeFile, NewC.ConvertDateTimeInt(DateTime.Now.AddMinutes(5)).ToString(), Encoding.UTF8);
                    }
                }
                catch { }
            }
            rd.Code = 1;
            rd.Msg = "";
            return rd;
        }

        /// <summary>
        /// 缓存目录中的文件路径，不在缓存目录内时返回 null
        /// </summary>
        private static string CachePath(string name)
        {
            // Both paths are resolved with GetFullPath. The name is accepted only if it stays
            // inside Cache and is not the folder itself: "a.com" passes, while "..\x" or an empty
            // name returns null. Names that GetFullPath rejects also return null.
            try
            {
                string baseDir = Path.GetFullPath(Application.StartupPath + "\\Cache\\");
                string full = Path.GetFullPath(Application.StartupPath + "\\Cache\\" + name);
                return full.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase) && full.Length > baseDir.Length ? full : null;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 获取所有文章ID的说明
        /// </summary>
        public static List<PassInfo> GetAllMemo()
        {
            // Only PassID is read from each item. There is no try here, so a malformed reply
            // throws to the caller.
            List<PassInfo> List = new List<PassInfo>();
            string returnValue;
            int timeInt = NewC.ConvertDateTimeInt(DateTime.Now.AddMinutes(5));
            string postData = string.Format("time={0}&token={1}",
                                     timeInt,
                                     EncryptData.En(AppConfig.Token, timeInt));
            NewC.POST_SITE_DATA_Cookie(AppConfig.GetAllMemo, AppConfig.GetAllMemo, string.Empty, string.Empty, false, false, new CookieContainer(), postData, true, out returnValue);
            Dictionary<string, object> dicList = JsonToDictionary.ToDictionary(returnValue);
            foreach (Dictionary<string, object> item in (List<Dictionary<string, object>>)dicList["List"])
            {
                PassInfo pi = new PassInfo();
                pi.ID = Convert.ToInt32(item["PassID"]);
                List.Add(pi);
            }

            return List;

        }

        /// <summary>
        /// 二参检测
        /// </summary>
        public static bool GetLink_Chinaz_Com(string Url, string Link, bool IsZZ)
        {
            // The query page is fetched up to four times without a pause: ERROR goes 0→1→2→3, and
            // the fourth empty reply breaks with returnV still empty.
            string returnV = "";
            string queryUrl = "http://link.chinaz.com/?wd=" + Url.ToLower().Replace("http://", "");
            int ERROR = 0;
            while (true)
            {
                NewC.GET_HTTP(queryUrl, queryUrl, "", "", false, new CookieContainer(), false, out returnV);
                if (returnV != "")
                {
                    break;
                }
                else
                {
                    if (ERROR >= 3)
                    {
                        break;
                    }
                    else
                    {
                        ERROR++;
                    }
                }
            }

            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // Hidden inputs are copied as name=value& pairs without URL-encoding. The fixed form
            // fields follow, with IsZZ choosing a search mode of 1 or 0.
            MatchCollection ms = Regex.Matches(returnV, "<input type=\"hidden\" name=\"(.*?)\".*?value=\"(.*?)\" />");

            foreach (Match item in ms)
            {
                sb.Append(string.Format("{0}={1}&", item.Groups[1].ToString(), item.Groups[2].ToString()));

            }

            sb.Append(string.Format("linkcount=&txtSiteUrl={0}&btnQuiry=%E6%9F%A5+%E8%AF%A2&linkswebsite=&ddlNofollowLink=1&ddlCheckMode=1&ddlSearchMode={1}&linkdomains=xxx.com%2Cwww.xxx.com&selall=on&selbaidupages=on&selbaidurank=on&selpr=on&selfl=on&selnofanmovefirst=on", Url, IsZZ ? "1" : "0"));

            // The form is posted back to the same query URL.
            NewC.POST_SITE_DATA_Cookie(queryUrl, queryUrl, "", "", false, false, new CookieContainer(), sb.ToString(), false, out returnV);

            ms = Regex.Matches(returnV, "<span name=\"linkdomain\">.*?</span>");
            foreach (Match item in ms)
            {
                if (item.ToString().ToLower().Contains(Link.ToLower().Replace("http://", "").Replace("https://", "")) || (item.ToString() + "/").ToLower().Contains(Link.ToLower().Replace("http://", "").Replace("https://", "")))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
