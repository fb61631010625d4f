/*
 * Posts an encrypted URL with a time value to a configured endpoint and returns the response text.
 */
using System;

namespace LinkArtifactSocket
{
    public class WebPrefix
    {
        /// <summary>
        /// 获取官网的前缀
        /// </summary>
        public string Get_Prefix(string url)
        {
            var time = NewC.ConvertDateTimeInt(DateTime.Now.AddMinutes(5));

            // The same time value goes both in plain form and into EncryptData.En with the URL.
            var postdata = $"time={time}&Url={EncryptData.En(url.ToString(),time)}";

            string result = "";
            // The out result is returned unchanged.
            NewC.POST_SITE_DATA_Cookie(AppConfig.GetWebPrefix, AppConfig.GetWebPrefix,"", "", false, false, new System.Net.CookieContainer(), postdata, true, out result);
            return result;
        }
    }
}
