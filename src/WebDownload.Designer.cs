namespace LinkArtifactSocket
{
    using System.ComponentModel;

    partial class WebDownload
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private IContainer components = null;
    }
}
