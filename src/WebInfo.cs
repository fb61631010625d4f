/*
 * Holds one record of site data as a flat set of read-write properties, each backed by its own
 * private field, with no logic, validation or links between them. No property reads another, so
 * callers must fill and check every value themselves. An instance that has not been filled reads 0
 * for each int, null for each string and false for IsTrue, and a caller cannot tell an unset value
 * from one set to those defaults.
 */
namespace LinkArtifactSocket
{
    /// <summary>
    /// Setters accept any value, including negative numbers, zero, null or empty strings, and store
    /// it unchanged, so range and format checks belong to whoever fills or reads the record.
    /// </summary>
    public class WebInfo
    {
        private int _IsYunLink;

        /// <summary>
        /// IsYunLink, LanMuIsTrue, IsOnline and IsPause are ints rather than bools, so any Int32
        /// can be stored in them; the class gives no meaning to particular values.
        /// </summary>
        public int IsYunLink
        {
            get { return _IsYunLink; }
            set { _IsYunLink = value; }
        }
        private int _LanMuIsTrue;

        public int LanMuIsTrue
        {
            get { return _LanMuIsTrue; }
            set { _LanMuIsTrue = value; }
        }
        private int _WebListID;

        public int WebListID
        {
            get { return _WebListID; }
            set { _WebListID = value; }
        }
        private int _LevelTime;

        public int LevelTime
        {
            get { return _LevelTime; }
            set { _LevelTime = value; }
        }
        private string _ToKeys;

        /// <summary>
        /// Stored as the exact string given, with no trimming, splitting or format check.
        /// </summary>
        public string ToKeys
        {
            get { return _ToKeys; }
            set { _ToKeys = value; }
        }
        /// <summary>
        /// LastUpDateTime_Day and LastUpDateTime have separate fields, so setting one leaves the
        /// other unchanged; callers must keep them consistent.
        /// </summary>
        private int _LastUpDateTime_Day;

        public int LastUpDateTime_Day
        {
            get { return _LastUpDateTime_Day; }
            set { _LastUpDateTime_Day = value; }
        }
        private int _Count;

        public int Count
        {
            get { return _Count; }
            set { _Count = value; }
        }
        private bool _IsTrue;

        /// <summary>
        /// IsTrue is the only bool in the class and reads false until it is set.
        /// </summary>
        public bool IsTrue
        {
            get { return _IsTrue; }
            set { _IsTrue = value; }
        }
        /// <summary>
        /// This is separate from WebDownload.Timeout. Setting it changes no download unless a
        /// caller copies it across.
        /// </summary>
        private int _Timeout;

        /// <summary>
        /// Any int is kept here, including zero or negative values. An unset WebInfo reads 0, while
        /// a new WebDownload starts at 20000, so the two differ until a caller copies one to the
        /// other.
        /// </summary>
        public int Timeout
        {
            get { return _Timeout; }
            set { _Timeout = value; }
        }
        private int _IsOnline;

        public int IsOnline
        {
            get { return _IsOnline; }
            set { _IsOnline = value; }
        }
        /// <summary>
        /// Explicitly set to null, which is the same value the other string fields get by default,
        /// so LinkSort behaves no differently from them.
        /// </summary>
        private string _LinkSort = null;

        public string LinkSort
        {
            get { return _LinkSort; }
            set { _LinkSort = value; }
        }
        private int _OutLinks;

        public int OutLinks
        {
            get { return _OutLinks; }
            set { _OutLinks = value; }
        }
        private int _IsPause;

        public int IsPause
        {
            get { return _IsPause; }
            set { _IsPause = value; }
        }
        private int _LastUpDateTime;

        public int LastUpDateTime
        {
            get { return _LastUpDateTime; }
            set { _LastUpDateTime = value; }
        }
        private int _PR;

        /// <summary>
        /// PR and PP_PR are separate fields; nothing here keeps them in step.
        /// </summary>
        public int PR
        {
            get { return _PR; }
            set { _PR = value; }
        }
        private int _AZBR;

        public int AZBR
        {
            get { return _AZBR; }
            set { _AZBR = value; }
        }
        private int _ZZBR;

        public int ZZBR
        {
            get { return _ZZBR; }
            set { _ZZBR = value; }
        }
        private int _BaiDuTime;

        public int BaiDuTime
        {
            get { return _BaiDuTime; }
            set { _BaiDuTime = value; }
        }
        private int _A360Record;

        public int A360Record
        {
            get { return _A360Record; }
            set { _A360Record = value; }
        }
        private int _A360BackLinks;

        public int A360BackLinks
        {
            get { return _A360BackLinks; }
            set { _A360BackLinks = value; }
        }
        private int _A360Time;

        public int A360Time
        {
            get { return _A360Time; }
            set { _A360Time = value; }
        }
        private int _GoogleRecord;

        public int GoogleRecord
        {
            get { return _GoogleRecord; }
            set { _GoogleRecord = value; }
        }
        private int _GoogleBackLinks;

        public int GoogleBackLinks
        {
            get { return _GoogleBackLinks; }
            set { _GoogleBackLinks = value; }
        }
        private int _BaiDuRecord;

        public int BaiDuRecord
        {
            get { return _BaiDuRecord; }
            set { _BaiDuRecord = value; }
        }
        private int _BaiDuBackLinks;

        public int BaiDuBackLinks
        {
            get { return _BaiDuBackLinks; }
            set { _BaiDuBackLinks = value; }
        }
        private string _PP_SortList;

        /// <summary>
        /// PP_SortList and KeyList are single strings; the class does no splitting, so any list
        /// format inside them is left to callers.
        /// </summary>
        public string PP_SortList
        {
            get { return _PP_SortList; }
            set { _PP_SortList = value; }
        }
        private string _KeyList;

        public string KeyList
        {
            get { return _KeyList; }
            set { _KeyList = value; }
        }
        private int _Time;

        public int Time
        {
            get { return _Time; }
            set { _Time = value; }
        }
        private int _UserID;

        public int UserID
        {
            get { return _UserID; }
            set { _UserID = value; }
        }
        private int _PP_OutLink;

        /// <summary>
        /// Each PP_ property has its own field, apart from any similar unprefixed one such as
        /// BaiDuTime and PP_BaiDuTime; setting one never changes the other.
        /// </summary>
        public int PP_OutLink
        {
            get { return _PP_OutLink; }
            set { _PP_OutLink = value; }
        }
        private int _PP_BaiDuTime;

        public int PP_BaiDuTime
        {
            get { return _PP_BaiDuTime; }
            set { _PP_BaiDuTime = value; }
        }
        private int _PP_360Record;

        public int PP_360Record
        {
            get { return _PP_360Record; }
            set { _PP_360Record = value; }
        }
        private int _PP_GoogleRecord;

        public int PP_GoogleRecord
        {
            get { return _PP_GoogleRecord; }
            set { _PP_GoogleRecord = value; }
        }
        private int _PP_BaiDuRecord;

        public int PP_BaiDuRecord
        {
            get { return _PP_BaiDuRecord; }
            set { _PP_BaiDuRecord = value; }
        }
        private int _PP_BRStatus;

        public int PP_BRStatus
        {
            get { return _PP_BRStatus; }
            set { _PP_BRStatus = value; }
        }
        private int _PP_BR;

        public int PP_BR
        {
            get { return _PP_BR; }
            set { _PP_BR = value; }
        }
        private int _PP_PR;

        public int PP_PR
        {
            get { return _PP_PR; }
            set { _PP_PR = value; }
        }
        private int _LinkTime;

        public int LinkTime
        {
            get { return _LinkTime; }
            set { _LinkTime = value; }
        }
        private int _Status;

        /// <summary>
        /// Status takes any int, with no range check.
        /// </summary>
        public int Status
        {
            get { return _Status; }
            set { _Status = value; }
        }
        private string _Sort;

        /// <summary>
        /// Sort and SortID are independent: setting SortID does not update Sort, nor the reverse.
        /// </summary>
        public string Sort
        {
            get { return _Sort; }
            set { _Sort = value; }
        }
        private int _SortID;

        public int SortID
        {
            get { return _SortID; }
            set { _SortID = value; }
        }
        private string _Url;

        /// <summary>
        /// Url is kept as given, with no parsing or Uri check, so relative or malformed text is
        /// accepted.
        /// </summary>
        public string Url
        {
            get { return _Url; }
            set { _Url = value; }
        }
        private string _Name;

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        private int _ID;

        /// <summary>
        /// ID has no uniqueness check, so two instances may hold the same value.
        /// </summary>
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

    }
}
