using System;
using System.Text;

namespace LinkArtifactSocket
{
    public class ReturnData
    {
        private Int32 _Code = 0;
        /// <summary>
        /// 返回Code 状态码
        /// </summary>
        public Int32 Code
        {
            get { return _Code; }
            set { _Code = value; }
        }

        private string _Msg = null;
        /// <summary>
        /// 返回错误信息消息，可以为null
        /// </summary>
        public string Msg
        {
            get { return _Msg; }
            set { _Msg = value; }
        }
        /// <summary>
        /// 浅析返回值
        /// </summary>
        /// <param name="Data">返回值</param>
        public void Analysis(string Data)
        {
            try
            {
                this.Code = Convert.ToInt32(NewC.GetString(Data.ToLower(), "\"code\":", ",", true, 0));
            }
            catch
            {
                // -10086 marks a code that could not be parsed, keeping it apart from codes the
                // server sends.
                this.Code = -10086;
            }
            try
            {
                // This first tries a msg that is the last field, ending in "}. If that gives
                // nothing, or runs on into other fields, it tries a msg followed by another field,
                // ending in ",. The key is found in any case; the msg keeps the reply's own case.
                int at = Data.IndexOf("\"msg\":\"", StringComparison.OrdinalIgnoreCase);
                string key = at < 0 ? "\"msg\":\"" : Data.Substring(at, 7);
                this.Msg = NewC.GetString(Data, key, "\"}", true, 0);
                if (string.IsNullOrEmpty(this.Msg) || this.Msg.Contains("\","))
                    this.Msg = NewC.GetString(Data, key, "\",", true, 0);
            }
            catch
            {
                this.Msg = "未知错误";
            }
        }
    }


}
