namespace LinkArtifactSocket
{
    /// <summary>
    /// 本软件要用到的配置
    /// </summary>
    public static class AppConfig
    {
        /// <summary>
        /// Static field initializers run once, in textual order, when the class is first used.
        /// Every endpoint below is built from Host at that moment, so Host must stay declared above
        /// them. Reassigning Host later does not change endpoints already built.
        /// </summary>
        public static string Host = System.Configuration.ConfigurationManager.AppSettings["Host"] ?? "http://203.0.113.10:8080/";
        /// <summary>
        /// 加密解密用的KEY
        /// </summary>
        public static string Key
        {
            get
            {
                // Read-only from outside, so the key can only be assigned inside this class.
                return key;
            }
        }
        /// <summary>
        /// Declared after the property. That is fine because the getter reads it at call time,
        /// after all static initializers have run.
        /// </summary>
        private static string key = "YOUR_ENCRYPTION_KEY";
        /// <summary>
        /// 页显示的条数
        /// </summary>
        public static int PageNumber = 15;
        /// <summary>
        /// 申请通过
        /// </summary>
        public static bool IsF5_ApplyList = false;
        /// <summary>
        /// 刷新的大厅
        /// </summary>
        public static bool IsF5_Hall = false;
        /// <summary>
        /// 是否刷新监控列表
        /// </summary>
        public static bool IsF5_MonitorList = false;
        /// <summary>
        /// 是否要刷新平台列表
        /// </summary>
        public static bool IsF5_PassList = false;
        /// <summary>
        /// 积分的刷新标记
        /// </summary>
        public static bool IsF5_Points = false;
        /// <summary>
        /// 是否要刷新服务平台申请列表
        /// </summary>
        public static bool IsF5_PostList = false;
        /// <summary>
        /// 是否要刷新统计界面
        /// </summary>
        public static bool IsF5_TJ = false;
        /// <summary>
        /// 是否要刷新平台列表
        /// </summary>
        public static bool IsF5_WebList = false;
        /// <summary>
        /// 访问的TOKEN
        /// </summary>
        public static string Token = "";
        /// <summary>
        /// 验证网站激活
        /// </summary>
        public static string Web_YanZ = Host + "/ClientAPI/Web/YanZ";
        /// <summary>
        /// 客户端注册接口
        /// </summary>
        public static string Reg = Host + "/ClientAPI/Reg/Reg";
        /// <summary>
        /// 领取任务
        /// </summary>
        public static string ApplyTask_AD = Host + "/ClientAPI/ApplyTask_AD/Get";
        /// <summary>
        /// A360权重分析
        /// </summary>
        public static string Tools_A360Index = Host + "/WEBAPI/Tools/A360Index";
        /// <summary>
        /// 百度关键词列表获取指定关键词信息
        /// </summary>
        public static string BaiDuKeyInfoGetSearchInfo = Host + "/ClientAPI/Tools/GetSearchInfo";
        /// <summary>
        /// 关键词站点批量提交
        /// </summary>
        public static string BaiduKeyInfoAddWeb = Host + "/ClientAPI/Tools/BaiDuKeyInfo_AddWeb";
        /// <summary>
        /// 获取关键词列表
        /// </summary>
        public static string BaiduKeyInfoGetKeyList = Host + "/ClientAPI/Tools/BaiDuKeyInfo_GetKeyList";
        /// <summary>
        /// 关键词库获取关键词数据
        /// </summary>
        public static string BaiduKeyInfoGetKeyInfo = Host + "/ClientAPI/Tools/BaiDuKeyInfo_GetKeyInfo";
        /// <summary>
        /// 获取关键词域名列表
        /// </summary>
        public static string BaiDuKeyInfoGetWebList = Host + "/ClientAPI/Tools/BaiDuKeyInfo_GetWebList";
        /// <summary>
        /// 设置关键词排名数据
        /// </summary>
        public static string BaiDuKeyInfoSetIndexInfo = Host + "/ClientAPI/Tools/SetKeyTopInfo";
        /// <summary>
        /// 删除关键词
        /// </summary>
        public static string BaiDuKeyInfo_DelKey = Host + "ClientAPI/BaiDuKeyInfo/DelKey";
        /// <summary>
        /// 添加关键词
        /// </summary>
        public static string BaiduKeyInfo_AddKey = Host + "/ClientAPI/BaiDuKeyInfo/AddKey";
        /// <summary>
        /// 刷新网站
        /// </summary>
        public static string F5 = Host + "/ClientAPI/Web/F5";
        /// <summary>
        /// 添加黑名单
        /// </summary>
        public static string BlackList_Add = Host + "/ClientAPI/BlackList/Add";
        /// <summary>
        /// 获取黑名单列表
        /// </summary>
        public static string BlackList_Get = Host + "/ClientAPI/BlackList/Get";
        /// <summary>
        /// 删除黑名单成员
        /// </summary>
        public static string BlackList_Del = Host + "/ClientAPI/BlackList/Del";
        /// <summary>
        /// 获取提现列表
        /// </summary>
        public static string GetWithdrawalList = Host + "/ClientAPI/TJ/GetWithdrawalList";
        /// <summary>
        /// 发起提现
        /// </summary>
        public static string AddWithdrawal = Host + "/ClientAPI/TJ/AddWithdrawal";
        /// <summary>
        /// 添加监控
        /// </summary>
        public static string AddMonitor = Host + "/ClientAPI/Monitor/AddMonitor";
        /// <summary>
        /// 添加监控
        /// </summary>
        public static string AddMonitorList = Host + "/ClientAPI/Monitor/AddMonitorList";
        /// <summary>
        /// 获取监控信息
        /// </summary>
        public static string GetMonitor = Host + "/ClientAPI/Monitor/GetMonitor";
        /// <summary>
        /// 获取监控列表
        /// </summary>
        public static string GetMonitorList = Host + "/ClientAPI/Monitor/GetMonitorList";
        /// <summary>
        /// 监控暂停开始
        /// </summary>
        public static string MonitorPauseOrStart = Host + "/ClientAPI/Monitor/MonitorPauseOrStart";
        /// <summary>
        /// 删除发布客户
        /// </summary>
        public static string PostDel = Host + "/ClientAPI/Post/Post_Del";
        /// <summary>
        /// 挂件撤消
        /// </summary>
        public static string RevocationLink = Host + "/ClientAPI/Pass/RevocationLink";
        /// <summary>
        /// 删除平台
        /// </summary>
        public static string PassDel = Host + "/ClientAPI/Pass/Del";
        /// <summary>
        /// 获取客户所有的文章ID
        /// </summary>
        public static string GetAllPassID = Host + "/ClientAPI/Pass/GetAllPassID";
        /// <summary>
        /// 编辑平台
        /// </summary>
        public static string PassEditKey = Host + "/ClientAPI/Pass/Pass_Edit";
        /// <summary>
        /// 获取所有文章ID的备注
        /// </summary>
        public static string GetAllMemo = Host + "/ClientAPI/Pass/GetAllMemo";
        /// <summary>
        /// 设置文章备注
        /// </summary>
        public static string SetPsasMemo = Host + "/ClientAPI/Pass/SetPsasMemo";
        /// <summary>
        /// 获取网站前缀
        /// </summary>
        public static string GetWebPrefix = Host + "/ClientAPI/Web/GetWebPrefix";
        /// <summary>
        /// 获取文章信息
        /// </summary>
        public static string GetPassInfo = Host + "/ClientAPI/Pass/GetPassInfo";
        /// <summary>
        /// 修改资料
        /// </summary>
        public static string UserEditInfo = Host + "/ClientAPI/User/EditInfo";
        /// <summary>
        /// 添加投诉
        /// </summary>
        public static string Complaints_Add = Host + "/ClientAPI/Complaints/Add";
        /// <summary>
        /// 获取申请列表
        /// </summary>
        public static string GetApplyList = Host + "/ClientAPI/Web/GetApplyList";
        /// <summary>
        /// 通过手机修改密码
        /// </summary>
        public static string SetNewPassWordForTel = Host + "/ClientAPI/User/SetNewPassWordForTel";
        /// <summary>
        /// 通过电子邮箱修改密码
        /// </summary>
        public static string SetNewPassWordForMail = Host + "/ClientAPI/User/SetNewPassWordForMail";
        /// <summary>
        /// 发送电子邮箱验证码
        /// </summary>
        public static string SendMailCode = Host + "/ClientAPI/User/SendMailCode";
        /// <summary>
        /// 发送手机短信验证码
        /// </summary>
        public static string SendTelCode = Host + "/ClientAPI/User/SendTelCode";
        /// <summary>
        /// 获取积分商品兑换日志
        /// </summary>
        public static string MallLogGet = Host + "/ClientAPI/Mall/LogGet";
        /// <summary>
        /// 兑换商品
        /// </summary>
        public static string MallExchange = Host + "/ClientAPI/Mall/Exchange";
        /// <summary>
        /// 获取商品列表
        /// </summary>
        public static string MallGet = Host + "/ClientAPI/TJ/MallGet";
        /// <summary>
        /// 获取要推送的数据
        /// </summary>
        public static string Push_Get = Host + "/ClientAPI/Push/Get";
        /// <summary>
        /// 获取超时请求审核列表
        /// </summary>
        public static string Web_GetTimeoutList = Host + "/ClientAPI/Web/GetTimeoutList";
        /// <summary>
        /// 获取统计数据
        /// </summary>
        public static string TJ_GetTJList = Host + "/ClientAPI/TJ/GetTJList";
        /// <summary>
        /// 根据ID获取统计详情
        /// </summary>
        public static string TJ_GetTJInfo = Host + "/ClientAPI/TJ/GetTJInfo";
        /// <summary>
        /// 统计排名
        /// </summary>
        public static string TJ_GetTJTopList = Host + "/ClientAPI/TJ/GetTJTopList";
        /// <summary>
        /// 获取积分列表
        /// </summary>
        public static string Point_Get = Host + "/ClientAPI/Point/Get";
        /// <summary>
        /// 修改密码
        /// </summary>
        public static string User_EditPassWord = Host + "/ClientAPI/User/EditPassWord";
        /// <summary>
        /// 修改图片资料
        /// </summary>
        public static string User_UpImage = Host + "/ClientAPI/User/UpUserImage";
        /// <summary>
        /// 验证激活本站
        /// </summary>
        public static string Web_Verify = Host + "/ClientAPI/Web/Verify";
        /// <summary>
        /// 为平台对应的网站生成META标签
        /// </summary>
        public static string Web_VerifyForMeta = Host + "/ClientAPI/Web/VerifyForMeta";
        /// <summary>
        /// 使本站的所有平台上线
        /// </summary>
        public static string Online = Host + "/ClientAPI/C/Online";
        /// <summary>
        /// 获取发布文章列表
        /// </summary>
        public static string Post_Get = Host + "/ClientAPI/Post/Get";
        /// <summary>
        /// 发布文章
        /// </summary>
        public static string Pass_Post = Host + "/ClientAPI/Pass/Post";
        /// <summary>
        /// 获取平台列表
        /// </summary>
        public static string Pass_GetList = Host + "/ClientAPI/Web/Pass_Get";
        /// <summary>
        /// 对申请进行过审
        /// </summary>
        public static string Apply_PassOrNoPass = Host + "/ClientAPI/Apply/PassOrNoPass";
        /// <summary>
        /// 删除已审核的申请
        /// </summary>
        public static string Apply_Del = Host + "/ClientAPI/Apply/Del";
        /// <summary>
        /// 获取服务器列表
        /// </summary>
        public static string GetServerList = Host + "/ClientAPI/Web/GetServerList";
        /// <summary>
        /// 获取本站的关键词列表
        /// </summary>
        public static string Web_GetKeyList = Host + "/ClientAPI/Web/GetGetKeyList";
        /// <summary>
        /// 获取申请列表
        /// </summary>
        public static string Apply_GetList = Host + "/ClientAPI/Web/Apply_Get";
        /// <summary>
        /// 申请平台
        /// </summary>
        public static string Apply_Post = Host + "/ClientAPI/Web/Apply_Post";
        /// <summary>
        /// 超级申请发布
        /// </summary>
        public static string Apply_Super_Post = Host + "/ClientAPI/Web/Apply_Super_Post";
        /// <summary>
        /// 查询所有WEBID
        /// </summary>
        public static string Hall_GetAllWebID = Host + "/ClientAPI/Web/GetAllWebID";
        /// <summary>
        /// 查询指定平台
        /// </summary>
        public static string Hall_GetAllWebIDAll = Host + "/ClientAPI/Web/GetAllWebIDAll";
        /// <summary>
        /// 获取大厅列表
        /// </summary>
        public static string Hall_GetList = Host + "/ClientAPI/Web/GetHallList";
        /// <summary>
        /// 添加WEB站点接口
        /// </summary>
        public static string Web_AddUrl = Host + "/ClientAPI/Web/Add";
        /// <summary>
        /// 获取站点列表接口
        /// </summary>
        public static string Web_GetListUrl = Host + "/ClientAPI/Web/GetList";
        /// <summary>
        /// 站点挂件开始停止
        /// </summary>
        public static string Web_PauseUrl = Host + "/ClientAPI/Web/Pause";
        /// <summary>
        /// 编辑站点
        /// </summary>
        public static string Web_EditUrl = Host + "/ClientAPI/Web/Edit";
        /// <summary>
        /// 删除站点
        /// </summary>
        public static string Web_DelUrl = Host + "/ClientAPI/Web/Del";
        /// <summary>
        /// 更新站点前端挂链文件
        /// </summary>
        public static string Web_UpDateUrl = Host + "/ClientAPI/Web/UpDate";
        /// <summary>
        /// 登陆平台
        /// </summary>
        public static string LoginPostUrl = Host + "/ClientAPI/System/Login";
        /// <summary>
        /// 获取用户资料
        /// </summary>
        public static string GetUserInfoUrl = Host + "/ClientAPI/System/GetUserInfo";
        /// <summary>
        /// 获取用户资料数据
        /// </summary>
        public static string GetUserInfoPostData = "token={0}&time={1}";
    }
}
