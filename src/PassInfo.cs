/*
 * Carries the numeric ID of one pass to be checked.
 */
namespace LinkArtifactSocket
{
    /// <summary>
    /// 文章信息
    /// </summary>
    public class PassInfo
    {
        private int _ID;

        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
    }
}
