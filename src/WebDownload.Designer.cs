namespace LinkArtifactSocket
{
    using System.ComponentModel;

    class WebDownload
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private IContainer components = null;

        public WebDownload()
        {
        }
    }
}
