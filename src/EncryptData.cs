using System.Web;

namespace LinkArtifactSocket
{
    /// <summary>
    /// 提交数据加密
    /// </summary>
    public static class EncryptData
    {
        /// <summary>
        /// 用KEY和时间加密一个表单字段，服务器用 NewC.Decrypt(值, AppConfig.Key + time) 解密
        /// </summary>
        public static string En(string text, int time)
        {
            return HttpUtility.UrlEncode(NewC.Encrypt(text, AppConfig.Key + time));
        }
    }
}
