/*
 * Static helpers for an HTTP client and its data handling: GET and POST calls that return a
 * response body plus cookies, marker-based substring extraction, key[value] packing, Unix-second
 * conversions, MD5 and TripleDES with Base64, Unicode escaping, and copying a SqlDataReader into a
 * DataTable. Overloads that take a CookieContainer return that same container, so cookies set by
 * one response go out with the next call. GetCookieString flattens a container into the
 * "name=value;" text that the string-cookie overloads send as a header. HTTPS calls install a
 * certificate callback on the process-wide ServicePointManager.
 */
using System;
using System.Text;
using System.Net;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Security.Cryptography;
using System.Web.UI.WebControls;
using System.Data;
using System.Runtime.InteropServices;
using System.Data.SqlClient;
using System.Web.Mail;
using System.IO.Compression;
using System.Threading;
using System.Text.RegularExpressions;
using System.Globalization;
namespace LinkArtifactSocket
{
    public static class NewC
    {
        #region 获得目标文件版本
        /// <summary>
        /// 获得目标文件版本
        /// </summary>
        /// <param name="file">文件目录</param>
        /// <returns></returns>
        public static string Get_Version(string file)
        {
            try
            {
                System.Diagnostics.FileVersionInfo fi = System.Diagnostics.FileVersionInfo.GetVersionInfo(file);
                return string.Format("{0}.{1}.{2}.{3}", fi.FileMajorPart, fi.FileMinorPart, fi.FileBuildPart, fi.FilePrivatePart);
            }
            catch
            {
                return "0";
            }
        }
        #endregion

        #region 链接类方法
        #region 发送HTTP请求GET方式
        /// <summary>
        /// 发送HTTP请求GET方式
        /// </summary>
        /// <param name="url">请求地址</param>
        /// <param name="referer_post">REFERER</param>
        /// <param name="accept_post">ACCEPT</param>
        /// <param name="useragent_post">USERAGENT</param>
        /// <param name="keepalive">是否保持连接</param>
        /// <param name="CookieContainer_Post">Cookie容器</param>
        /// <param name="retError">是否返回Error信息</param>
        /// <param name="msg">返回信息</param>
        /// <returns></returns>
        public static CookieContainer GET_HTTP(string url, string referer_post, string accept_post, string useragent_post, bool keepalive, CookieContainer CookieContainer_Post, bool retError, out string msg)
        {
            // The outer catch takes everything that is not a WebException, for example a
            // UriFormatException from a malformed address or a null url. Those cases return null
            // with msg set to "", whatever retError says.
            try
            {
                try
                {
                    if (!url.StartsWith("https", StringComparison.OrdinalIgnoreCase))
                    {
                        if (!url.ToLower().StartsWith("http://")) { url = "http://" + url; }
                    }
                    Uri uri = new Uri(url);
                    HttpWebRequest req;
                    if (url.StartsWith("https", StringComparison.OrdinalIgnoreCase))
                    {
                        // The callback is stored on ServicePointManager, so it applies to every
                        // later HTTPS request in the application, not only this one. The request
                        // is then forced to HTTP/1.0.
                        ServicePointManager.ServerCertificateValidationCallback = new System.Net.Security.RemoteCertificateValidationCallback(CheckValidationResult);
                        req = (HttpWebRequest)WebRequest.Create(uri);
                        req.ProtocolVersion = HttpVersion.Version10;
                    }
                    else
                    {
                        req = (HttpWebRequest)WebRequest.Create(uri);
                    }
                    req.Method = "GET";
                    req.Timeout = 30000;
                    // Only an exact empty string is replaced with the fixed browser-like user
                    // agent. A null value is passed on to UserAgent unchanged.
                    if (useragent_post == string.Empty) { useragent_post = "Mozilla/4.0 (compatible; MSIE 8.0; Windows NT 6.1)"; }
                    req.UserAgent = useragent_post;
                    // Attaching the caller's container sends the cookies it already holds.
                    // Set-Cookie headers from the response are stored back into that same object,
                    // which is what the success paths return.
                    req.CookieContainer = CookieContainer_Post;
                    // GetResponse throws WebException on connection failures, timeouts and
                    // non-success status codes. Such responses therefore land in the inner catch
                    // and are never read here.
                    HttpWebResponse httpWebResponse = req.GetResponse() as HttpWebResponse;
                    // Automatic decompression is not enabled, so a gzip body arrives compressed
                    // and is inflated by hand. The reader then uses its default UTF-8 detection,
                    // and keepalive has no effect on this path.
                    if (httpWebResponse.ContentEncoding.ToLower() == "gzip")//如果使用了GZip则先解压
                    {
                        try
                        {
                            GZipStream v = new GZipStream(httpWebResponse.GetResponseStream(), CompressionMode.Decompress);
                            StreamReader gzWebStreamReader = new StreamReader(v);
                            string respHTML11 = gzWebStreamReader.ReadToEnd();
                            msg = respHTML11;
                            // A decompression failure is rethrown as a WebException after closing
                            // the response. That routes it to the inner catch and its -999
                            // handling instead of the outer catch.
                            httpWebResponse.Close();
                            return req.CookieContainer;
                        }
                        catch (Exception ex)
                        { httpWebResponse.Close(); throw new WebException(ex.Message, ex); }
                    }
                    // Here keepalive only chooses the text decoding: true reads with
                    // Encoding.Default (the system ANSI code page on .NET Framework), false reads
                    // with UTF-8. The connection header is not set.
                    if (keepalive)
                    {
                        StreamReader respStreamReader = new StreamReader(httpWebResponse.GetResponseStream(), Encoding.Default);
                        string respHTML = respStreamReader.ReadToEnd();
                        httpWebResponse.Close();
                        msg = respHTML;
                        return req.CookieContainer;
                    }
                    else
                    {
                        StreamReader respStreamReader = new StreamReader(httpWebResponse.GetResponseStream(), Encoding.UTF8);
                        string respHTML = respStreamReader.ReadToEnd();
                        httpWebResponse.Close();
                        msg = respHTML;
                        return req.CookieContainer;
                    }
                }
                catch (WebException ex)
                {
                    string str = ex.Message.ToString();
                    if (retError)
                    {
                        // With retError the exception text is placed verbatim inside a JSON-like
                        // object with Code -999. Either way the return is null, so callers must
                        // check for null before reusing the container.
                        msg="{\"Code\":-999,\"Msg\":\""+str+"\"}";
                        return null;
                    }
                    else
                    {
                        msg="";
                        return null;
                    }
                }
            }
            catch
            {
                msg = "";
                return null;
            }
        }
        /// <summary>
        /// This overload takes the cookies as a ready-made header string rather than a container.
        /// Otherwise it follows the GET flow above.
        /// </summary>
        public static CookieContainer GET_HTTP(string url, string referer_post, string accept_post, string useragent_post, bool keepalive, string CookieContainer_Post, bool retError, out string msg)
        {
            Uri uri = new Uri(url);
            HttpWebRequest req = WebRequest.Create(url) as HttpWebRequest;
            try
            {
                req.UnsafeAuthenticatedConnectionSharing = false;
                req.AllowWriteStreamBuffering = false;
                req.ImpersonationLevel = TokenImpersonationLevel.Impersonation;
                req.Method = "GET";
                req.Referer = referer_post;
                req.Timeout = 30000;
                if (accept_post == string.Empty) { accept_post = "*"; }
                req.Accept = accept_post;
                if (useragent_post == string.Empty) { useragent_post = "Mozilla/4.0 (compatible; MSIE 8.0; Windows NT 6.1)"; }
                req.UserAgent = useragent_post;
                // The string goes out verbatim as a Cookie header, for example "a=1;b=2;" from
                // GetCookieString. No CookieContainer is assigned, so req.CookieContainer stays
                // null, the success paths below return null, and msg carries the only output.
                req.Headers.Add("cookie",CookieContainer_Post);

                HttpWebResponse httpWebResponse = req.GetResponse() as HttpWebResponse;
                // The gzip handling matches the first overload: the body is inflated by hand and
                // read with default UTF-8 detection.
                if (httpWebResponse.ContentEncoding.ToLower() == "gzip")//如果使用了GZip则先解压
                {
                    try
                    {
                        GZipStream v = new GZipStream(httpWebResponse.GetResponseStream(), CompressionMode.Decompress);
                        StreamReader gzWebStreamReader = new StreamReader(v);
                        string respHTML11 = gzWebStreamReader.ReadToEnd();
                        msg = respHTML11;
                        httpWebResponse.Close();
                        return req.CookieContainer;
                    }
                    catch (Exception ex)
                    { httpWebResponse.Close(); throw new WebException(ex.Message, ex); }
                }
                if (keepalive)
                {
                    StreamReader respStreamReader = new StreamReader(httpWebResponse.GetResponseStream(), Encoding.Default);
                    string respHTML = respStreamReader.ReadToEnd();
                    httpWebResponse.Close();
                    msg = respHTML;
                    return req.CookieContainer;
                }
                else
                {
                    StreamReader respStreamReader = new StreamReader(httpWebResponse.GetResponseStream(), Encoding.UTF8);
                    string respHTML = respStreamReader.ReadToEnd();
                    httpWebResponse.Close();
                    msg = respHTML;
                    return req.CookieContainer;
                }
            }
            catch (WebException ex)
            {
                // Only WebException is caught in this overload. Any other exception raised inside
                // the try reaches the caller.
                string str = ex.Message.ToString();
                if (retError)
                {
                    msg="{\"Code\":-999,\"Msg\":\""+str+"\"}";
                    return null;
                }
                else
                {
                    msg="";
                    return null;
                }
            }

        }
        /// <summary>
        /// Returns the body itself instead of a container. The 5-second timeout is shorter than the
        /// 30 seconds used by the overloads above.
        /// </summary>
        public static string GET_HTTP(string url, string referer_post, string accept_post, string useragent_post, bool keepalive, CookieContainer CookieContainer_Post, bool retError)
        {
            try
            {
                Uri uri = new Uri(url);
                HttpWebRequest req = WebRequest.Create(url) as HttpWebRequest;
                req.Method = "GET";
                req.Referer = referer_post;
                req.Timeout = 5000;
                if (accept_post == string.Empty) { accept_post = "*/*"; }
                req.Accept = accept_post;
                if (useragent_post == string.Empty) { useragent_post = "Mozilla/4.0 (compatible; MSIE 8.0; Windows NT 6.1)"; }
                req.UserAgent = useragent_post;
                req.CookieContainer = CookieContainer_Post;

                // This overload has no gzip branch, so the body is decoded straight from the
                // response stream.
                HttpWebResponse httpWebResponse = req.GetResponse() as HttpWebResponse;
                if (keepalive)
                {
                    StreamReader respStreamReader = new StreamReader(httpWebResponse.GetResponseStream(), Encoding.Default);
                    string respHTML = respStreamReader.ReadToEnd();
                    string respCookie = "";
                    foreach (Cookie getCookie in httpWebResponse.Cookies)
                    {
                        respCookie += getCookie;
                    }
                    httpWebResponse.Close();
                    return respHTML;
                }
                else
                {
                    StreamReader respStreamReader = new StreamReader(httpWebResponse.GetResponseStream(), Encoding.UTF8);
                    string respHTML = respStreamReader.ReadToEnd();
                    string respCookie = "";
                    foreach (Cookie getCookie in httpWebResponse.Cookies)
                    {
                        respCookie += getCookie;
                    }
                    httpWebResponse.Close();
                    return respHTML;
                }
            }
            catch (Exception ex)
            {
                // Every exception type ends here. With retError the plain exception message is
                // returned in place of the body, without the -999 wrapper; otherwise the result is
                // "".
                string str = ex.Message.ToString();
                if (retError)
                {
                    return str;
                }
                else
                {
                    return "";
                }
            }

        }
        public static string GET_HTTP(string url, string referer_post, string accept_post, string useragent_post, bool keepalive, CookieContainer CookieContainer_Post, string code, bool retError)
        {
            try
            {
                Uri uri = new Uri(url);
                HttpWebRequest req = WebRequest.Create(url) as HttpWebRequest;
                req.Method = "GET";
                req.Referer = referer_post;
                if (accept_post == string.Empty) { accept_post = "*/*"; }
                req.Accept = accept_post;
                if (useragent_post == string.Empty) { useragent_post = "Mozilla/4.0 (compatible; MSIE 8.0; Windows NT 6.1)"; }
                req.UserAgent = useragent_post;
                // The value of code is appended after "Basic " exactly as given. It must therefore
                // already be the Base64 form of user:password; this method does no encoding.
                req.Headers.Add("Authorization", "Basic " + code);
                req.CookieContainer = CookieContainer_Post;

                // No Timeout is set in this overload, so HttpWebRequest's default of 100 seconds
                // applies.
                HttpWebResponse httpWebResponse = req.GetResponse() as HttpWebResponse;
                if (keepalive)
                {
                    StreamReader respStreamReader = new StreamReader(httpWebResponse.GetResponseStream(), Encoding.Default);
                    string respHTML = respStreamReader.ReadToEnd();
                    httpWebResponse.Close();
                    return respHTML;
                }
                else
                {
                    StreamReader respStreamReader = new StreamReader(httpWebResponse.GetResponseStream(), Encoding.UTF8);
                    string respHTML = respStreamReader.ReadToEnd();
                    httpWebResponse.Close();
                    return respHTML;
                }
            }
            catch (Exception ex)
            {
                string str = ex.Message.ToString();
                if (retError)
                {
                    return str;
                }
                else
                {
                    return "";
                }
            }

        }
        public static string GET_HTTP(string url, string referer_post, string accept_post, string useragent_post, bool keepalive, CookieContainer CookieContainer_Post, int time, bool retError)
        {
            try
            {
                Uri uri = new Uri(url);
                HttpWebRequest req = WebRequest.Create(url) as HttpWebRequest;
                req.Method = "GET";
                req.Referer = referer_post;
                if (accept_post == string.Empty) { accept_post = "*/*"; }
                req.Accept = accept_post;
                if (useragent_post == string.Empty) { useragent_post = "Mozilla/4.0 (compatible; MSIE 8.0; Windows NT 6.1)"; }
                req.UserAgent = useragent_post;
                req.CookieContainer = CookieContainer_Post;
                // The time parameter is in milliseconds: 10000 waits ten seconds and
                // Timeout.Infinite (-1) waits without limit. Values below -1 make the setter
                // throw, which the catch turns into the error text or "".
                req.Timeout = time;

                HttpWebResponse httpWebResponse = req.GetResponse() as HttpWebResponse;
                if (keepalive)
                {
                    StreamReader respStreamReader = new StreamReader(httpWebResponse.GetResponseStream(), Encoding.Default);
                    string respHTML = respStreamReader.ReadToEnd();
                    httpWebResponse.Close();
                    return respHTML;
                }
                else
                {
                    StreamReader respStreamReader = new StreamReader(httpWebResponse.GetResponseStream(), Encoding.GetEncoding("UTF-8"));
                    string respHTML = respStreamReader.ReadToEnd();
                    httpWebResponse.Close();
                    return respHTML;
                }
            }
            catch (Exception ex)
            {
                string str = ex.Message.ToString();
                if (retError)
                {
                    return str;
                }
                else
                {
                    return "";
                }
            }

        }
        /// <summary>
        /// 仅用于HTTPS的回调
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="certificate"></param>
        /// <param name="chain"></param>
        /// <param name="errors"></param>
        /// <returns></returns>
        private static bool CheckValidationResult(object sender, System.Security.Cryptography.X509Certificates.X509Certificate certificate,
System.Security.Cryptography.X509Certificates.X509Chain chain,
System.Net.Security.SslPolicyErrors errors)
        {
            // A certificate is accepted only when no chain, name or availability error was
            // reported, which matches the default outcome. Returning false makes the HTTPS request
            // fail with a WebException.
            return errors == System.Net.Security.SslPolicyErrors.None;
        }
        #endregion

        #region 使用POST方式提交数据(ENCODING控制)(POST提交数据)#POST体
        /// <summary>
        /// 使用POST方式提交数据(ENCODING控制)(POST提交数据)
        /// </summary>
        /// <param name="URL_Post">地址</param>
        /// <param name="Referer_Post">REFERER</param>
        /// <param name="Accept_Post">ACCEPT</param>
        /// <param name="UserAgent_Post">USERAGENT</param>
        /// <param name="KeepAlive_Post">保持连接</param>
        /// <param name="encoding">gb2312编码</param>
        /// <param name="CookieContainer_Post">Cookie容器</param>
        /// <param name="Post_Data_String">POST数据</param>
        /// <param name="retError">是否返回错误信息</param>
        /// <param name="msg">输出数据</param>
        /// <returns></returns>
        public static CookieContainer POST_SITE_DATA_Cookie(string URL_Post, string Referer_Post, string Accept_Post, string UserAgent_Post, bool KeepAlive_Post, bool encoding, CookieContainer CookieContainer_Post, string Post_Data_String, bool retError, out string msg)
        {
            // The try covers Uri creation as well, so every failure, including a malformed address
            // or a null body, maps to the -999 form or to "".
            try
            {
                Uri uri = new Uri(URL_Post);
                HttpWebRequest req=null;
                if (URL_Post.StartsWith("https", StringComparison.OrdinalIgnoreCase))
                {
                    ServicePointManager.ServerCertificateValidationCallback = new System.Net.Security.RemoteCertificateValidationCallback(CheckValidationResult);
                    req = (HttpWebRequest)WebRequest.Create(uri);
                    req.ProtocolVersion = HttpVersion.Version10;
                }
                else
                {
                    req = (HttpWebRequest)WebRequest.Create(uri);
                }
                // ServicePoint objects are shared by requests to the same host, so this setting
                // also applies to later requests to that host.
                req.ServicePoint.Expect100Continue=false; //Accepts header is not valid设置Expect100Continue  属性为 false
                req.Timeout = 30000;
                req.Method = "POST";
                // The body must already be URL-encoded form text such as "a=1&b=x%20y". The string
                // is sent exactly as given.
                req.ContentType = "application/x-www-form-urlencoded";
                req.Referer = Referer_Post;
                if (Accept_Post == string.Empty) { Accept_Post = "*/*"; }
                req.Accept = Accept_Post;
                if (UserAgent_Post == string.Empty) { UserAgent_Post = "Mozilla/4.0 (compatible; MSIE 8.0; Windows NT 6.1)"; }
                req.UserAgent = UserAgent_Post;
                // In the POST overloads the flag really sets the keep-alive behaviour of the
                // connection. Text encoding is chosen separately by the encoding argument.
                req.KeepAlive = KeepAlive_Post;
                req.CookieContainer = CookieContainer_Post;
                // When encoding is true, both the body and the reply use Encoding.Default; when
                // false, both use UTF-8. A Chinese character is two bytes under a GBK code page
                // but three in UTF-8, which changes ContentLength.
                if (encoding)
                {
                    byte[] bytePostData = System.Text.Encoding.Default.GetBytes(Post_Data_String);
                    // ContentLength must be set before GetRequestStream and must equal the number
                    // of bytes written. A mismatch makes the request fail.
                    req.ContentLength = bytePostData.Length;
                    // Disposing the request stream completes the body before GetResponse is
                    // called.
                    using (Stream reqStream = req.GetRequestStream())
                    {
                        reqStream.Write(bytePostData, 0, bytePostData.Length);
                    }
                    HttpWebResponse httpWebResponse = (HttpWebResponse)req.GetResponse();
                    using (StreamReader respStreamReader = new StreamReader(httpWebResponse.GetResponseStream(), Encoding.Default))
                    {
                        string respHTML = respStreamReader.ReadToEnd();
                        httpWebResponse.Close();
                        msg=respHTML;
                        // The returned container is the caller's own object, now holding any
                        // cookies this response set.
                        return req.CookieContainer;
                    }
                }
                else
                {
                    byte[] bytePostData = System.Text.Encoding.GetEncoding("UTF-8").GetBytes(Post_Data_String);
                    req.ContentLength = bytePostData.Length;
                    using (Stream reqStream = req.GetRequestStream())
                    {
                        reqStream.Write(bytePostData, 0, bytePostData.Length);
                    }
                    HttpWebResponse httpWebResponse = (HttpWebResponse)req.GetResponse();
                    using (StreamReader respStreamReader = new StreamReader(httpWebResponse.GetResponseStream(), Encoding.GetEncoding("UTF-8")))
                    {
                        string respHTML = respStreamReader.ReadToEnd();
                        httpWebResponse.Close();
                        msg=respHTML;
                        return req.CookieContainer;
                    }
                }
            }
            catch (Exception ex)
            {
                // On failure, retError chooses between the -999 JSON-like text and "". Both cases
                // return null.
                string str = ex.Message.ToString();
                if (retError)
                {
                    msg="{\"Code\":-999,\"Msg\":\""+str+"\"}";
                    return null;
                }
                else
                {
                    msg="";
                    return null;
                }
            }
        }
        /// <summary>
        /// 使用POST方式提交数据(ENCODING控制)(POST提交数据)
        /// </summary>
        /// <param name="URL_Post">地址</param>
        /// <param name="Referer_Post">REFERER</param>
        /// <param name="Accept_Post">ACCEPT</param>
        /// <param name="UserAgent_Post">USERAGENT</param>
        /// <param name="KeepAlive_Post">保持连接</param>
        /// <param name="encoding">gb2312编码</param>
        /// <param name="CookieContainer_Post">Cookie容器</param>
        /// <param name="Post_Data_String">POST数据</param>
        /// <param name="retError">是否返回错误信息</param>
        /// <param name="msg">输出数据</param>
        /// <param name="cookie">输出Cookie</param>
        /// <returns></returns>
        public static CookieContainer POST_SITE_DATA_Cookie(string URL_Post, string Referer_Post, string Accept_Post, string UserAgent_Post, bool KeepAlive_Post, bool encoding, string CookieContainer_Post, string Post_Data_String, bool retError, out string msg,out string cookie)
        {
            try
            {
                Uri uri = new Uri(URL_Post);
                HttpWebRequest req=null;
                if (URL_Post.StartsWith("https", StringComparison.OrdinalIgnoreCase))
                {
                    ServicePointManager.ServerCertificateValidationCallback = new System.Net.Security.RemoteCertificateValidationCallback(CheckValidationResult);
                    req = (HttpWebRequest)WebRequest.Create(uri);
                    req.ProtocolVersion = HttpVersion.Version10;
                }
                else
                {
                    req = (HttpWebRequest)WebRequest.Create(uri);
                }
                req.Method = "POST";
                req.ContentType = "application/x-www-form-urlencoded";
                req.Referer = Referer_Post;
                // The cookie string is sent verbatim as a Cookie header. No container is assigned,
                // so req.CookieContainer is null and the successful return below is null too; the
                // results come back through msg and cookie.
                req.Headers.Add("Cookie", CookieContainer_Post);
                if (Accept_Post == string.Empty) { Accept_Post = "*/*"; }
                req.Accept = Accept_Post;
                if (UserAgent_Post == string.Empty) { UserAgent_Post = "Mozilla/4.0 (compatible; MSIE 8.0; Windows NT 6.1)"; }
                req.UserAgent = UserAgent_Post;
                req.KeepAlive = KeepAlive_Post;
                // The encoding flag works as in the first POST overload: Encoding.Default when
                // true, UTF-8 when false, for both directions.
                if (encoding)
                {
                    byte[] bytePostData = System.Text.Encoding.Default.GetBytes(Post_Data_String);
                    req.ContentLength = bytePostData.Length;
                    using (Stream reqStream = req.GetRequestStream())
                    {
                        reqStream.Write(bytePostData, 0, bytePostData.Length);
                    }
                    HttpWebResponse httpWebResponse = (HttpWebResponse)req.GetResponse();
                    using (StreamReader respStreamReader = new StreamReader(httpWebResponse.GetResponseStream(), Encoding.Default))
                    {
                        string cookieNew = "";
                        string respHTML = respStreamReader.ReadToEnd();
                        // Each response cookie is appended as its ToString text plus ";". Two
                        // cookies a=1 and b=2 give "a=1;b=2;", a form this overload's cookie
                        // parameter accepts back.
                        foreach (Cookie getCookie in httpWebResponse.Cookies)
                        {
                            cookieNew += getCookie + ";";
                        }
                        cookie=cookieNew;
                        httpWebResponse.Close();
                        msg=respHTML;
                        return req.CookieContainer;
                    }
                }
                else
                {
                    byte[] bytePostData = System.Text.Encoding.GetEncoding("UTF-8").GetBytes(Post_Data_String);
                    req.ContentLength = bytePostData.Length;
                    using (Stream reqStream = req.GetRequestStream())
                    {
                        reqStream.Write(bytePostData, 0, bytePostData.Length);
                    }
                    HttpWebResponse httpWebResponse = (HttpWebResponse)req.GetResponse();
                    using (StreamReader respStreamReader = new StreamReader(httpWebResponse.GetResponseStream(), Encoding.GetEncoding("UTF-8")))
                    {
                        string cookieNew = "";
                        string respHTML = respStreamReader.ReadToEnd();
                        foreach (Cookie getCookie in httpWebResponse.Cookies)
                        {
                            cookieNew += getCookie + ";";
                        }
                        cookie=cookieNew;
                        httpWebResponse.Close();
                        msg=respHTML;
                        return req.CookieContainer;
                    }
                }
            }
            catch (Exception ex)
            {
                string str = ex.Message.ToString();
                if (retError)
                {
                    // Errors use the prefix "Error(错误)::" with the message rather than the -999
                    // object. Every path assigns both out parameters, and cookie is "" on failure.
                    msg= "Error(错误)::" + str;
                    cookie="";
                    return null;
                }
                else
                {
                    msg="";
                    cookie="";
                    return null;
                }
            }
        }
        #endregion
        #endregion

        #region 截取字符串(丢弃的)
        /// <summary>
        /// 截取字符串(丢弃的)
        /// </summary>
        /// <param name="shuju">原始数据</param>
        /// <param name="tou">前端标识</param>
        /// <param name="wei">尾端标识</param>
        /// <param name="pd">是否两端截取</param>
        /// <param name="weiyi">结果包含几个标识(0:头 1:尾)</param>
        /// <returns></returns>
        public static string GetString(string shuju, string tou, string wei, bool pd, int weiyi)
        {
            // Any exception, including a null start or end marker, ends in the catch and returns
            // "".
            try
            {
                // An empty start marker becomes the sentinel prepended below, so matching begins
                // at the start of the data. An empty end marker likewise matches the sentinel
                // appended at the end.
                if (tou == string.Empty)
                {
                    tou = "!!@elsaRio@!!@elsaRio@!!";
                }
                if (wei == string.Empty)
                {
                    wei = "@elsaRio@!!@elsaRio@!!@elsaRio@";
                }
                // Wrapping the data in both sentinels guarantees those fallback markers exist.
                // They are removed again before the result is returned.
                shuju = "!!@elsaRio@!!@elsaRio@!!" + shuju + "@elsaRio@!!@elsaRio@!!@elsaRio@";
                // If tou is absent, IndexOf returns -1 and the check below throws
                // ArgumentOutOfRangeException, so the method returns "".
                string s = "";
                // No end marker after the start marker: nothing between them.
                if (shuju.IndexOf(wei, shuju.IndexOf(tou)) < 0) return "";
                // Example: data "x<b>c</b>y", tou "<b>", wei "</b>". The slice is "<b>c</b>"; pd
                // false returns it with both markers, and pd true reduces it to "c".
                if (!pd)
                {
                    string shuju3 = shuju.Substring(shuju.IndexOf(tou), shuju.Length - shuju.IndexOf(tou));
                    // The cut ends weiyi characters past the end marker, so weiyi 1 gives
                    // "<b>c</b>y" in the example. A negative weiyi cuts into the marker, and a cut
                    // past the end of the data throws and returns "".
                    s = shuju3.Substring(0, shuju3.IndexOf(wei) + weiyi + wei.Length);

                }
                else
                {
                    string shuju3 = shuju.Substring(shuju.IndexOf(tou), shuju.Length - shuju.IndexOf(tou));
                    s = shuju3.Substring(0, shuju3.IndexOf(wei) + weiyi + wei.Length);
                    // The longer marker is removed first so a shorter marker inside it cannot
                    // break it apart: with tou "<<" and wei "<", removing "<" first would leave no
                    // "<<" to match. Replace removes every occurrence, including ones inside the
                    // value, and Trim drops surrounding whitespace.
                    if (tou.Length >= wei.Length)
                    {
                        s = s.Replace(tou, "").Replace(wei, "").Trim();
                    }
                    else
                    {
                        s = s.Replace(wei, "").Replace(tou, "").Trim();
                    }
                }
                // The sentinels are stripped so they never appear in the result, even when weiyi
                // made the cut run into them.
                string str_r = s.Replace("@elsaRio@!!@elsaRio@!!@elsaRio@", "").Replace("!!@elsaRio@!!@elsaRio@!!", "");
                return str_r;
            }
            catch (Exception)
            {
                return "";
            }

        }
        #endregion

        #region 截取字符串[]（20150603新加入）
        /// <summary>
        /// 截取字符串[]（20150603新加入）
        /// </summary>
        /// <param name="shuju"></param>
        /// <param name="tou"></param>
        /// <returns></returns>
        public static string GetString(string shuju, string tou)
        {
            // Reads one value from the key[value] text that SetString builds. For
            // "name[Tom]<@@>age[3]<@@>" and tou "age", the slice from "age[" to the first "]" is
            // "age[3]", which becomes "3".
            try
            {
                tou = tou+"[";
                string wei = "]";
                string s = "";
                // A missing key gives IndexOf -1, Substring throws, and the result is "". The key
                // is matched anywhere, so "name" also matches inside "nickname[" if that text
                // comes first.
                string shuju3 = shuju.Substring(shuju.IndexOf(tou), shuju.Length - shuju.IndexOf(tou));
                // The value ends at the first "]", so a value that itself contains "]" is cut
                // short there.
                s = shuju3.Substring(0, shuju3.IndexOf(wei) + wei.Length);
                if (tou.Length >= wei.Length)
                {
                    s = s.Replace(tou, "").Replace(wei, "").Trim();
                }
                else
                {
                    s = s.Replace(wei, "").Replace(tou, "").Trim();
                }
                return s;
            }
            catch (Exception)
            {
                return "";
            }
        }
        #endregion

        #region 截取字符串LAST（丢弃）
        /// <summary>
        /// 截取字符串LAST（丢弃）
        /// </summary>
        /// <param name="shuju">原始数据</param>
        /// <param name="tou">前端标识</param>
        /// <param name="wei">尾端标识</param>
        /// <param name="pd">是否两端截取</param>
        /// <param name="weiyi">结果包含几个标识(0:头 1:尾)</param>
        /// <returns></returns>
        public static string GetLastString(string shuju, string tou, string wei, bool pd, int weiyi)
        {
            try
            {
                if (tou == string.Empty)
                {
                    tou = "!!@elsaRio@!!@elsaRio@!!";
                }
                if (wei == string.Empty)
                {
                    wei = "@elsaRio@!!@elsaRio@!!@elsaRio@";
                }
                shuju = "!!@elsaRio@!!@elsaRio@!!" + shuju + "@elsaRio@!!@elsaRio@!!@elsaRio@";
                string str_r = "";
                // This works like GetString, except the start marker is found with LastIndexOf.
                // With data "<b>1</b><b>2</b>", tou "<b>", wei "</b>" and pd true, the result is
                // "2" instead of "1".
                if (shuju.IndexOf(wei, shuju.LastIndexOf(tou)) < 0) return "";
                if (!pd)
                {
                    string shuju3 = shuju.Substring(shuju.LastIndexOf(tou), shuju.Length - shuju.LastIndexOf(tou));
                    str_r = shuju3.Substring(0, shuju3.IndexOf(wei) + weiyi + wei.Length);
                }
                else
                {
                    string shuju3 = shuju.Substring(shuju.LastIndexOf(tou), shuju.Length - shuju.LastIndexOf(tou));
                    str_r = shuju3.Substring(0, shuju3.IndexOf(wei) + weiyi + wei.Length);
                    if (tou.Length >= wei.Length)
                    {
                        str_r = str_r.Replace(tou, "").Replace(wei, "").Trim();
                    }
                    else
                    {
                        str_r = str_r.Replace(wei, "").Replace(tou, "").Trim();
                    }
                }
                // As in GetString, the sentinels are removed before returning, and any exception
                // above returns "".
                return str_r.Replace("@elsaRio@!!@elsaRio@!!@elsaRio@", "").Replace("!!@elsaRio@!!@elsaRio@!!", "");
            }
            catch
            {
                return "";
            }

        }
        #endregion

        #region 装入数值(丢弃)
        /// <summary>
        /// 装入数值(丢弃)
        /// </summary>
        /// <param name="key">要装载的左边那个数据(如“用户名”)</param>
        /// <param name="data">要装载的右边那个数据(如“XXX”)</param>
        /// <returns></returns>
        public static string SetString(string[] key, string[] data)
        {
            // Pairs key[i] with data[i] as key[value]<@@>: {"a","b"} with {"1","2"} gives
            // "a[1]<@@>b[2]<@@>". Null arrays throw NullReferenceException, since there is no
            // catch.
            string tmp = "";
            if (key.Length != data.Length)
            {
                // Mismatched lengths return this error text instead of throwing, so callers must
                // test for the "Error:" prefix.
                return "Error:两端数据数量不一致;";
            }
            else
            {
                for (int i = 0; i < key.Length; i++)
                {
                    tmp = tmp + key[i] + "[" + data[i] + "]" + "<@@>";
                }
                return tmp;
            }
        }
        #endregion

        #region C时间戳转DateTime类型
        /// <summary>
        /// C时间戳转DateTime类型
        /// </summary>
        /// <param name="timeStamp"></param>
        /// <returns></returns>
        public static DateTime GetTime(string timeStamp)
        {
            // The Unix epoch is converted with ToLocalTime, so the result is local wall-clock time
            // rather than UTC.
            DateTime dtStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            // Appending seven zeros multiplies the seconds by 10,000,000 to get 100-nanosecond
            // ticks, so "1" becomes 10000000 ticks, one second. A null or empty stamp parses as 0
            // and returns the epoch itself. Non-digits make long.Parse throw to the caller.
            long lTime = long.Parse(timeStamp + "0000000");
            TimeSpan toNow = new TimeSpan(lTime);
            return dtStart.Add(toNow);
        }
        #endregion

        #region C转int
        /// <summary>
        /// C转int
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        public static int ConvertDateTimeInt(System.DateTime time)
        {
            DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
            // This is the inverse of GetTime: seconds between time and the local epoch, truncated
            // toward zero. So 90.7 seconds gives 90, and times before the epoch give negative
            // values.
            return (int)(time - startTime).TotalSeconds;
        }
        #endregion

        #region 获得MD5码
        /// <summary>
        /// 获得MD5码(CODE=TRUE TO 16位)
        /// </summary>
        /// <param name="str"></param>
        /// <param name="code"></param>
        /// <returns></returns>
        public static string Get_MD5(string str, bool code)
        {
            // HashPasswordForStoringInConfigFile returns a 32-character hex digest. When code is
            // true, only the 16 characters at indexes 8 to 23 are kept.
            if (code)
            {
                return System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(str, "MD5").ToUpper().Substring(8, 16);
            }
            else
            {
                return System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(str, "MD5").ToUpper();
            }
        }
        #endregion

        #region SqlDataReader to DataTable
        /// <summary>
        /// SqlDataReader to DataTable
        /// </summary>
        /// <param name="dataReader">sql查询结果</param>
        /// <returns></returns>
        public static DataTable SqlDataReaderToDataTable(SqlDataReader dataReader)
        {
            //创建表结构
            DataTable dt = new DataTable();
            try
            {
                object[] obj = null;

                // A reader without rows returns the empty table created above, which has no
                // columns either.
                if (dataReader.HasRows)
                {
                    dt = CreateTableBySchemaTable(dataReader.GetSchemaTable());
                    // One buffer is reused for every row. LoadDataRow copies its values into a new
                    // row, and acceptChanges true leaves each row Unchanged.
                    obj = new object[dataReader.FieldCount];

                    // The reader is read to its end but not closed here; the caller still owns it.
                    while (dataReader.Read())
                    {
                        dataReader.GetValues(obj);
                        dt.LoadDataRow(obj, true);
                    }

                    obj = null;
                }
            }
            catch
            { throw; }

            return dt;
        }

        /// <summary>
        /// 通过架构表创建表结构
        /// </summary>
        /// <param name="pSchemaTable"></param>
        /// <returns></returns>
        private static DataTable CreateTableBySchemaTable(DataTable pSchemaTable)
        {
            DataTable dt = new DataTable();
            DataColumn column = null;
            DataRow dr = null;

            for (int i = 0; i < pSchemaTable.Rows.Count; i++)
            {
                dr = pSchemaTable.Rows[i];

                // Each schema row supplies ColumnName and DataType. Two result columns with the
                // same name, as a join can produce, make Columns.Add throw DuplicateNameException.
                column = new DataColumn(dr["ColumnName"].ToString(), dr["DataType"] as Type);

                //将列添加到表中
                dt.Columns.Add(column);
            }

            dr = null;
            column = null;

            return dt;
        }
        #endregion

        #region 随机数
        /// <summary>
        /// 随机数
        /// </summary>
        /// <param name="Start_Int">起始值</param>
        /// <param name="End_Int">终止值</param>
        /// <returns></returns>
        public static int Get_Rand_Int(int Start_Int, int End_Int)
        {
            // A new Random is seeded from a fresh GUID's hash on each call, so calls made in quick
            // succession do not repeat a time-based seed.
            System.Random r = new System.Random(Guid.NewGuid().GetHashCode());
            // End_Int is exclusive, so (1, 10) returns 1 to 9. Equal bounds return Start_Int, and
            // Start_Int greater than End_Int throws ArgumentOutOfRangeException.
            return r.Next(Start_Int, End_Int);
        }
        #endregion

        #region Unicode加密解密
        #region Unicode加密(C版)
        /// <summary>
        /// Unicode加密
        /// </summary>
        /// <param name="str">需要加密的文字</param>
        /// <returns></returns>
        public static string ToUnicode(string str)
        {
            byte[] bts = Encoding.Unicode.GetBytes(str);
            string r = "";
            for (int i = 0; i < bts.Length; i += 2) r += ("\\u" + bts[i + 1].ToString("x").PadLeft(2, '0') + bts[i].ToString("x").PadLeft(2, '0'));
            return r;
        }
        #endregion

        #region Unicode解密(C版)
        /// <summary>
        /// Unicode解密
        /// </summary>
        /// <param name="str">需要加密的文字</param>
        /// <returns></returns>
        public static string ToGB2312(string str)
        {
            string r = "";
            MatchCollection mc = Regex.Matches(str, @"\\u([\w]{2})([\w]{2})", RegexOptions.Compiled | RegexOptions.IgnoreCase);
            byte[] bts = new byte[2];
            foreach (Match m in mc)
            {
                bts[0] = (byte)int.Parse(m.Groups[2].Value, NumberStyles.HexNumber);
                bts[1] = (byte)int.Parse(m.Groups[1].Value, NumberStyles.HexNumber);
                r += (char)(bts[1] << 8 | bts[0]);
            }
            return r;
        }
        #endregion
        #endregion

        #region DES加密解密
        #region 生成MD5
        /// <summary>
        /// 生成MD5摘要
        /// </summary>
        /// <param name="original">数据源</param>
        /// <returns>摘要</returns>
        public static byte[] MakeMD5(byte[] original)
        {
            MD5CryptoServiceProvider hashmd5 = new MD5CryptoServiceProvider();
            byte[] keyhash = hashmd5.ComputeHash(original);
            hashmd5 = null;
            return keyhash;
        }
        #endregion
        #region 加解密主函数
        /// <summary>
        /// 使用缺省密钥字符串加密/解密string
        /// </summary>
        /// <param name="original">原始数据</param>
        /// <param name="key">密钥</param>
        /// <returns>加密后的数据</returns>
        public static byte[] Encrypt(byte[] original, byte[] key)
        {
            TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider();
            // The key bytes are hashed to a 16-byte MD5 digest, which TripleDES uses as a two-key
            // key, so a key of any length is accepted.
            des.Key = MakeMD5(key);
            // ECB handles each 8-byte block on its own, so no IV is involved and Decrypt only
            // needs the same key and mode. Default PKCS7 padding rounds the output up: 5 bytes
            // give 8, and 8 bytes give 16.
            des.Mode = CipherMode.ECB;

            return des.CreateEncryptor().TransformFinalBlock(original, 0, original.Length);
        }

        /// <summary>
        /// 使用缺省密钥字符串解密string
        /// </summary>
        /// <param name="encrypted">密文</param>
        /// <param name="key">密钥</param>
        /// <returns>明文</returns>
        public static byte[] Decrypt(byte[] encrypted, byte[] key)
        {
            TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider();
            des.Key = MakeMD5(key);
            des.Mode = CipherMode.ECB;

            // Ciphertext whose length is not a multiple of 8 throws CryptographicException, and a
            // wrong key usually fails the padding check the same way. Only the string overloads
            // catch this.
            return des.CreateDecryptor().TransformFinalBlock(encrypted, 0, encrypted.Length);
        }
        #endregion
        #region byte[]加密解密
        /// <summary>
        /// 使用默认密钥加密
        /// </summary>
        /// <param name="original">密文</param>
        /// <returns>byte[]</returns>
        public static byte[] Encrypt(byte[] original)
        {
            // The fixed key text goes through Encoding.Default, as in Encrypt(string, string).
            // Byte and string calls with the default key therefore derive the same key bytes.
            byte[] key = Encoding.Default.GetBytes("DEFAULT_KEY_PLACEHOLDER");
            return Encrypt(original, key);
        }
        /// <summary>
        /// 使用缺省密钥解密string
        /// </summary>
        /// <param name="original">密文</param>
        /// <returns>byte[]</returns>
        public static byte[] Decrypt(byte[] encrypted)
        {
            byte[] key = Encoding.Default.GetBytes("DEFAULT_KEY_PLACEHOLDER");
            return Decrypt(encrypted, key);
        }
        #endregion
        #region 字符串加密解密
        /// <summary>
        /// 使用缺省密钥字符串加密string
        /// </summary>
        /// <param name="original">密文</param>
        /// <returns>string</returns>
        public static string Encrypt(string original)
        {
            try
            {
                // Encrypt(string, string) already catches its own failures, so this wrapper also
                // yields "" on any error.
                return Encrypt(original, "DEFAULT_KEY_PLACEHOLDER");
            }
            catch (Exception)
            {
                return "";
            }

        }

        /// <summary>
        /// 使用缺省密钥字符串解密string
        /// </summary>
        /// <param name="original">密文</param>
        /// <returns>string</returns>
        public static string Decrypt(string original)
        {
            // Decrypted bytes are decoded with Encoding.Default, matching how Encrypt(string,
            // string) encoded the plaintext.
            return Decrypt(original, "DEFAULT_KEY_PLACEHOLDER", Encoding.Default);
        }

        /// <summary>
        /// 使用给定密钥字符串解密string
        /// </summary>
        /// <param name="original">原始文字</param>
        /// <param name="key">密钥</param>
        /// <returns>密文</returns>
        public static string Decrypt(string original, string key)
        {
            return Decrypt(original, key, Encoding.Default);
        }

        /// <summary>
        /// 使用缺省密钥和给定编码解密string
        /// </summary>
        /// <param name="original">密文</param>
        /// <param name="encoding">字符编码方案</param>
        /// <returns></returns>
        public static string Decrypt(string original, Encoding encoding)
        {
            // The caller chooses how decrypted bytes become text. The result is only correct if
            // the plaintext was encoded the same way, and the string Encrypt overloads always use
            // Encoding.Default.
            return Decrypt(original, "DEFAULT_KEY_PLACEHOLDER", encoding);
        }

        /// <summary>
        /// 使用给定密钥字符串加密string
        /// </summary>
        /// <param name="original">原始文字</param>
        /// <param name="key">密钥</param>
        /// <returns>密文</returns>
        public static string Encrypt(string original, string key)
        {
            try
            {
                // Plaintext and key both go through Encoding.Default, and the ciphertext is
                // returned as Base64. "abc" (3 bytes) pads to one 8-byte block, giving a
                // 12-character Base64 string.
                byte[] Original = Encoding.Default.GetBytes(original);
                byte[] Key = Encoding.Default.GetBytes(key);
                return Convert.ToBase64String(Encrypt(Original, Key));
            }
            catch (Exception)
            {
                // A null plaintext or key makes GetBytes throw, which ends here with "".
                return "";
            }
        }

        /// <summary>
        /// 使用给定密钥字符串解密string
        /// </summary>
        /// <param name="encrypted">密文</param>
        /// <param name="key">密钥</param>
        /// <param name="encoding">字符编码方案</param>
        /// <returns>原始字符串</returns>
        public static string Decrypt(string encrypted, string key, Encoding encoding)
        {
            try
            {
                // Invalid Base64, a wrong key and bad padding all return "". That is also the
                // result for an empty plaintext, so "" alone cannot tell failure from empty text.
                byte[] Encrypted = Convert.FromBase64String(encrypted);
                byte[] Key = Encoding.Default.GetBytes(key);
                return encoding.GetString(Decrypt(Encrypted, Key));
            }
            catch
            {
                return "";
            }
        }
        #endregion
        #endregion

        #region 获得COOKIE信息
        #region 获得COOKIE
        /// <summary>
        /// Flattens every cookie in the container into "name=value;" pairs, such as
        /// "sid=1;lang=en;". Domain and path are dropped, so cookies with the same name from
        /// different domains appear more than once. A null container gives "".
        /// </summary>
        public static string GetCookieString(CookieContainer cc)
        {
            string re = "";

            var cookies = GetAllCookies(cc);
            foreach (Cookie ck in cookies)
            {
                string name = ck.Name;
                string value = ck.Value;
                string domain = ck.Domain;
                re += name + "=" + value + ";";
            }
            return re;
        }
        #endregion
        #region 获取CC中的所有COOKIE
        /// <summary>
        /// 获取CC中的所有COOKIE
        /// </summary>
        /// <param name="cc">需要获取COOKIE的CC</param>
        /// <returns>COOKIE集合</returns>
        private static List<Cookie> GetAllCookies(CookieContainer cc)
        {
            // A null container yields an empty list rather than an exception.
            if (cc == null) { return new List<Cookie>(); }
            List<Cookie> lstCookies = new List<Cookie>();

            // Reads CookieContainer's private m_domainTable field by reflection as a Hashtable.
            // Each of its values carries a private m_list SortedList whose values are
            // CookieCollection objects. If a runtime has no field by that name, InvokeMember
            // throws MissingFieldException.
            Hashtable table = (Hashtable)cc.GetType().InvokeMember("m_domainTable",
                                            System.Reflection.BindingFlags.NonPublic |
                                            System.Reflection.BindingFlags.GetField |
                                            System.Reflection.BindingFlags.Instance,
                                            null,
                                            cc,
                                            new object[] { });

            foreach (var key in table.Values)
            {
                var type = key.GetType();
                var lstKeyByInvoke = type.InvokeMember("m_list",
                   System.Reflection.BindingFlags.NonPublic |
                    System.Reflection.BindingFlags.GetField |
                    System.Reflection.BindingFlags.Instance,
                    null,
                    key,
                    new object[] { });

                // Cookies are gathered in Hashtable enumeration order, which is not fixed, so the
                // order of pairs from GetCookieString can vary between runs.
                foreach (CookieCollection cookies in ((SortedList)lstKeyByInvoke).Values)
                {
                    foreach (Cookie ck in cookies)
                    {
                        lstCookies.Add(ck);
                    }
                }
            }
            return lstCookies;
        }
        #endregion
        #endregion
    }
}
