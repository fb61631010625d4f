/*
 * Sends one set of monitoring figures for a site to the AddMonitorList endpoint and returns the
 * server's Code and Msg. Every value, the token included, goes through EncryptData.En with one
 * shared time integer, and that integer is also sent as the plain time field. The reply is parsed
 * from JSON into a dictionary. Any exception is swallowed, so the caller always gets a ReturnData
 * object, possibly only partly filled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace LinkArtifactSocket
{
    class AddMonitorList
    {
        /// <summary>
        /// 提交监控数据
        /// </summary>
        /// <returns>返回数据</returns>
        public static ReturnData AddMonitorList_(int WebID, int BaiDuRecord, int BaiDuSite, int BaiDuTime, int BaiDuBackLinks, int GoogleRecord, int A360Record, int A360Time, int ZZBR, int AZBR, int PR, int OutLinks, int WebStauts)
        {
            // rd is created before the try so that a failed request still returns an object, with
            // Code and Msg left at their defaults.
            ReturnData rd = new ReturnData();
            try
            {
                string returnValue;
                // The same timeInt, taken from five minutes after now, is used for every field and
                // also sent unencoded, so all fields share one time value.
                int timeInt = NewC.ConvertDateTimeInt(DateTime.Now.AddMinutes(5));
                // Parameter names go out as form keys exactly as spelled, including WebStauts, so
                // renaming a key changes what the server receives.
                string postData = string.Format("WebID={0}&token={1}&time={2}&BaiDuRecord={3}&BaiDuSite={4}&BaiDuTime={5}&BaiDuBackLinks={6}&GoogleRecord={7}&A360Record={8}&A360Time={9}&ZZBR={10}&AZBR={11}&PR={12}&OutLinks={13}&WebStauts={14}",
                                         EncryptData.En(WebID.ToString(), timeInt),
                                         EncryptData.En(AppConfig.Token, timeInt), timeInt,
                                         EncryptData.En(BaiDuRecord.ToString(), timeInt),
                                         EncryptData.En(BaiDuSite.ToString(), timeInt),
                                         EncryptData.En(BaiDuTime.ToString(), timeInt),
                                         EncryptData.En(BaiDuBackLinks.ToString(), timeInt),
                                         EncryptData.En(GoogleRecord.ToString(), timeInt),
                                         EncryptData.En(A360Record.ToString(), timeInt),
                                         EncryptData.En(A360Time.ToString(), timeInt),
                                         EncryptData.En(ZZBR.ToString(), timeInt),
                                         EncryptData.En(AZBR.ToString(), timeInt),
                                         EncryptData.En(PR.ToString(), timeInt),
                                         EncryptData.En(OutLinks.ToString(), timeInt),
                                         EncryptData.En(WebStauts.ToString(), timeInt));
                // A new cookie container is made for each call, so no cookies carry over between
                // requests.
                NewC.POST_SITE_DATA_Cookie(AppConfig.AddMonitorList, AppConfig.AddMonitorList, string.Empty, string.Empty, false, false, new System.Net.CookieContainer(), postData, true, out returnValue);
                Dictionary<string, object> dicList = JsonToDictionary.ToDictionary(returnValue);
                // A missing Code or Msg key or a non-numeric Code throws and is caught below; Code
                // can therefore be set while Msg stays unset.
                rd.Code = int.Parse(dicList["Code"].ToString());
                rd.Msg = dicList["Msg"].ToString();
            }
            catch
            {
    
            }
            return rd;
        }
    }
}
