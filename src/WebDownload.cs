/*
 * Subclasses WebClient so each request it creates carries a per-instance timeout in milliseconds,
 * 20000 by default.
 */
using System;
using System.Net;

namespace LinkArtifactSocket
{
    public partial class WebDownload : WebClient
    {
        //设置请求时间
        private int _timeout;

        public int Timeout
        {
            get { return _timeout; }
            set { _timeout = value; }
        }

        public WebDownload()
        {
            this._timeout = 20 * 1000;
        }

        public WebDownload(int timeout)
        {
            this._timeout = timeout;
        }

        protected override WebRequest GetWebRequest(Uri address)
        {
            var result = base.GetWebRequest(address);
            // Read when each request is built, so a new Timeout applies only to later requests.
            result.Timeout = _timeout;
            return result;
        }
    }
}
