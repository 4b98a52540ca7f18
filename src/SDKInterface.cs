/*
 * Connects the game to a native Android SDK. Every outgoing request is a Java method call, by
 * name, on the current Unity activity, with no argument or with one string or number.
 * SDKPlatform.CUR_PLATFORM decides what that argument contains, and for some checks so does
 * whether ServerConfig.market is in one of the fixed lists. Create must run first: it builds the
 * single persistent component, initialises the SDK and reads optional settings that later choose
 * between message formats. Payment turns gold into yuan at EXCHANGE_RATE to 1 and sends a
 * channel-specific string, in some cases only after an HTTP request returns an order id or a
 * status. Role reports, level changes and role creation use the same per-channel dispatch, and a
 * small file in persistentDataPath carries the server sign from a payment to a later report;
 * incoming SDK callbacks move the joystick, trigger game actions and forward messages, and the
 * back key calls Exit after a short cooldown.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System;
using AssemblyCSharp;

/// <summary>
/// One component owns every call into the native SDK and receives the SDK's callbacks; Create
/// builds the only instance and Instance returns it.
/// </summary>
public class SDKInterface : MonoBehaviour {
	
	/// <summary>
	/// Set once by Create and never cleared, so Instance stays null until Create has run.
	/// </summary>
	private static SDKInterface instance;
	
	/// <summary>
	/// Holds the last report URL built by SendMsgToPhp, including the serverFlag and market it
	/// appended.
	/// </summary>
	private static string yybUrl;
	/// <summary>
	/// Path of the sign file under persistentDataPath. Each method that touches the file rebuilds
	/// this path before using it, so it never needs setting up front.
	/// </summary>
	private static string serverLogPath;
	public string message = "";
    /// <summary>
    /// Back-key cooldown counter for FixedUpdate. 0 means ready; any positive value means a press
    /// was just handled and later presses are ignored until the counter returns to 0.
    /// </summary>
    private int count = 0;
    /// <summary>
    /// Price in yuan for the current Pay call, set at its start from the gold amount. Because it is
    /// an instance field, each Pay call overwrites it.
    /// </summary>
    private int money;
    /// <summary>
    /// Only UpdatePlayerInfo reads or writes this. The ljapp and Quick cases switch it, and the
    /// xiuxianjue case reads it without changing it.
    /// </summary>
    private static string enterType = "enterServer";
    //获取元宝每一个人民币可获得10个元宝
    private const int EXCHANGE_RATE = 10;
	/// <summary>
	/// Markets that IsYYBLogin matches against ServerConfig.market. Only membership matters, so the
	/// entries listed twice have no effect.
	/// </summary>
	private static List<int> YYBLoginMarket = new List<int>{1400001,2320001,2320002,2360002,2360004,2280002,1400002,350001,350002,2100003,2100004,
                                                            2100005,2100006,2100007,2100011,2100012,2500002,2700002,2640002,2680002,2820005,2680004,
                                                            2780003,2780004,2700005,2840001,2840002,2840003,2740003,2500003,2920001, 
                                                            2100013,2940006,2840005,2940006,2840006,2500004,2780006,3080002,2780007,2780008,
                                                            2100014,2100015,2100016,2680006,2680007,2680008,2680009,2680010,
                                                            2680011,2680012,2680013,2680014,2680015,2680016,2680017,2680018,
                                                            2680019,2680020,3080001,3080002,2500005,2500006,3100002,3340002,3100003,3160004};
	/// <summary>
	/// Markets for which IsNeedLoginOut is true; they are looked up with Contains, like the other
	/// market lists.
	/// </summary>
	private static List<int> needLoginOut = new List<int>{1400001,2320001,2320002,2360002,2360004,2280002,1400002,350001,350002,2100003,2100004,
                                                          2100005,2100006,2100007,2100011,2100012,2500002,40030001,2700002,2640002,2680002,2820005,2680004,
	                                                      2780003,2780004,2700005,2840001,2840002,2840003,2740003,2500003,2920001, 
                                                          2100013,2940006,2840005,2940006,2840006,2500004,2780006,3080002,3180001,2780007,2780008,
                                                          2100014,2100015,50020001,2100016,2680006,2680007,2680008,2680009,2680010,
                                                          2680011,2680012,2680013,2680014,2680015,2680016,2680017,2680018,
                                                          2680019,2680020,3080001,3080002,3260001,2500005,2500006,2280019,3100002,3180002,3340002,3100003,3160004};
	/// <summary>
	/// Markets for which IsNeedShowCenter is true.
	/// </summary>
	private static List<int> needCenterMarket = new List<int>{2220001,2280001,2280003,2280004,2280005,2280006,2380001,2660001,2280016,
                                                              2840004,2280017,2820001,2980001,2820007,2820008,2820009,2680001,2980002,2280018,3340001,2460005};
    /// <summary>
    /// Markets for which createRole returns without calling the SDK, even on channels that would
    /// otherwise send it.
    /// </summary>
    private static List<int> yywDontCreateRole = new List<int>() { 1760001, 1760002, 1760003, 1760004 };

    /// <summary>
    /// Markets for which UpdateLevel returns before logging or calling the SDK, whichever channel
    /// case matched.
    /// </summary>
    private static List<int> yywDontUpdateLevel = new List<int>() { 1760001, 1760002, 1760003, 1760005, 1760006, 1760007, 1760008, 1760009, 
                                                                        1760010, 1760011, 1760012, 1760013, 1760014, 1760015, };

    /// <summary>
    /// True when the current market is in appStorePayRate. It reads ServerConfig.market on every
    /// access, so it follows market changes without caching.
    /// </summary>
    public static bool IsAppStoreRate
    {
        get { if (appStorePayRate.Contains(ServerConfig.market))return true;  else return false;}
    }
	
	 /**是否需要加载服务器端腾讯开平台支付接口*/
    public static bool IsYYBLogin
    {
		get {
            if (YYBLoginMarket.Contains(ServerConfig.market)) return true;else return false;
		}
    }

    /**是否需要LoginOut接口*/
    public static bool IsNeedLoginOut
    {
        get
        {
            if (needLoginOut.Contains(ServerConfig.market)) return true; else return false;
        }
    }

    /**是否需要显示ShowCenter接口*/
    public static bool IsNeedShowCenter
    {
        get
        {
            if (needCenterMarket.Contains(ServerConfig.market)) return true; else return false;
        }
    }
	
	/// <summary>
	/// Returns null before the first Create call; the instance members such as Pay need Create to
	/// have run.
	/// </summary>
	public static SDKInterface Instance
	{
		get {
			return instance;			
		}
	}
	
	/// <summary>
	/// Builds the SDK component once; later calls do nothing because instance is already set. The
	/// GameObject survives scene loads, Init tells the native side to initialise, and then an
	/// optional text resource supplies sdkConfigVersion and IsDontNeedEffect.
	/// </summary>
	public static void Create()
	{
		if (instance == null) {
			GameObject go = new GameObject("SDKInterface");
			// Keeps the component alive across scene changes, so the one instance serves the whole
			// session.
			DontDestroyOnLoad(go);
			instance = go.AddComponent<SDKInterface>();

            // Runs the native Init before the config is read, so nothing in the config affects
            // this call.
            Init();
            
            TextAsset ta = Resources.Load<TextAsset>("loading/sdkConfig");
            // Without the resource, sdkConfigVersion stays null, so the version checks in Pay and
            // UpdatePlayerInfo fall back to 1130.
            if (ta == null || ta.text == null)
            {
                Print("未读取到sdkConfig配置文件");
                IsDontNeedEffect = false;
            }
            else
            {
                // Words are split on single spaces: the fifth word (index 4) is the SDK version
                // and the sixth (index 5) is the effect flag. A shorter file leaves those values
                // unchanged; five words, for example, set only the version.
                string[] str = ta.text.Split(' ');
                if (str.Length > 4) sdkConfigVersion = str[4];
                // bool.Parse accepts True or False in any letter case and throws on anything else.
                // That would abort Create after instance and Init are already set up.
                if (str.Length > 5) IsDontNeedEffect = bool.Parse(str[5]);
            }
		}
	}
	
    /// <summary>
    /// UpdatePlayerInfo consumes this flag. On channels that send CreateRole, the first call that
    /// sees it true sends CreateRole and resets it to false, so each setting produces one
    /// CreateRole. ycx19 and sy19 do this only when the SDK version is 1150 or more.
    /// </summary>
    public static bool IsCreateRole = false;
    public static string sdkConfigVersion;
    /// <summary>
    /// Passed through as text in several Pay and player-info strings. This class never assigns it,
    /// and a null value becomes an empty field in both concatenation and string.Format.
    /// </summary>
    public static string CreateRoleTime;
    #region 支付部分
    /// <summary>
    /// Markets for which IsAppStoreRate is true. Lookups use Contains, so the entries listed twice
    /// do not change the result.
    /// </summary>
    private static List<int> appStorePayRate = new List<int>() {
        1520001,
        1520002,
        1520003,
        2440001,
        2900001,
        2900002,
        
        2960001,
        2980001,
        3000001,
        3020001,
        3140001,
        2900002,
        
        3120001,
        3020001,
        2960001,
        2900001,
        2440001,
        1520001,
        
        1520002,
        3020002,
        3200001,
        3220001,
        2900003,
        2960002,
        
        2960003,
        3280001,
        3320001,
        3320002,
        2960004,
        3420001,
        
        3420002,
        3420003,
        3460001,
        2960005,
        2960006,
        2960007,
        
        2960008,
        3520001,
        2960009,
        3620001,
    };
    #region
    /// <summary>
    /// Converts the gold amount to yuan, builds the parameter string the current channel expects
    /// and hands it to the native Pay, either directly or after an HTTP lookup. Integer division
    /// drops any remainder, so goldNum 105 gives money 10. Channels that want fen multiply by 100,
    /// so 60 gold becomes 600. waresid is used only by channels that price by product id.
    /// </summary>
    public void Pay(int goldNum, int waresid = 0)
    {
        // Amounts below EXCHANGE_RATE give 0 here.
        money = goldNum / EXCHANGE_RATE;

        #region 参数处理
        // Role data is read once here; the cases below take role id, name, level, gold and VIP
        // from it.
        RoleData roleData = RolePlayer.getInstance().roleData;

        // Sign and market joined by a pipe. Most channels pass this as their extension field,
        // often with the current DateTime.Now.Ticks appended after another pipe.
        string extStr = ServerConfig.sign + "|" + ServerConfig.market;

        //始自u3d的回调域名
        string posturl = "http://" + ServerConfig.center_server + "/jalsalor/api/pay_callback.php?r=";

        // Localised goods title and guild name. An empty guild name is replaced by the same
        // localised fallback text that UpdatePlayerInfo uses for an empty league.
        string goodsTitle = LanUtil.getValue("100211");
        string guildName = roleData.factionVo.name;
        if (string.IsNullOrEmpty(guildName)) guildName = LanUtil.getValue("105310");

        // Merged server names keep only their first two space-separated words, joined by a hyphen,
        // so "S1 S2 S3" becomes "S1-S2". The name then stays one word in the space-separated
        // strings that use serverName.
        string serverName = ServerConfig.serverName;
        //合服之后的
        if (serverName.Split(' ').Length > 1)
        {
            serverName = ServerConfig.serverName.Split(' ')[0] + "-" + ServerConfig.serverName.Split(' ')[1];
        }

        #endregion
        
        // Cases that share a body send the same format. A platform with no case here makes no
        // native call at all, so Pay does nothing for it.
        switch (SDKPlatform.CUR_PLATFORM)
        {
            case SDKPlatformType.yijie:
                posturl += "1sdk";
                // This case and QuXun append to the base posturl; here the r query value becomes
                // 1sdk.
                Pay(string.Format("{0} {1} {2} {3}", money, goodsTitle, ServerConfig.sign, posturl));
                break;
            case SDKPlatformType.uc:
            case SDKPlatformType.uc2:
                // Gold is not sent: the SDK gets yuan plus role fields, and the same string is
                // logged.
                Pay(money + " " + roleData.roleId + " " + roleData.nickname + " " + roleData.lvl + " " + extStr);
                Print("UC支付参数=" + money + " " + roleData.roleId + " " + roleData.nickname + " " + roleData.lvl + " " + extStr);
                break;
            case SDKPlatformType.Quick:
                Pay(goldNum + " 0.1 " + money + " " + extStr);
                break;
            case SDKPlatformType.XyzzBaidu:
            case SDKPlatformType.baidu:
                Pay(goodsTitle + " " + money + " " + extStr);
                break;
            case SDKPlatformType.ljapp:
                Pay(money * 100 + " 元宝 " + goldNum + " " + extStr);//需转换成分
                break;
            case SDKPlatformType.syg:
                Pay(money + " " + extStr);
                break;
			case SDKPlatformType.TanWan:
			case SDKPlatformType.TanWanDW:
			case SDKPlatformType.TanWanMS:
			case SDKPlatformType.TanWan51:
                // Amount in fen; the extension field carries sign, market and ticks, and the
                // server id follows as a separate word.
                Pay(money * 100 + " " + extStr + "|" + DateTime.Now.Ticks + " " + ServerConfig.serverId);
                break;
            case SDKPlatformType.LeWan:
                Pay(roleData.nickname + " " + ServerConfig.serverId + " " + extStr + "|" + roleData.roleId + " " + money + " " + goldNum + " 207000010");
                // Stores the current sign in server.data after handing off the payment. A later
                // SendMsgToPhp report then uses this sign through serverSign, even if
                // ServerConfig.sign changes in between.
                writeServerSignToLog();
                break;
            case SDKPlatformType.XyzzQQ:
            case SDKPlatformType.CyQQ:
            case SDKPlatformType.LxQQ:
            case SDKPlatformType.LsyQQ:
            case SDKPlatformType.YSDK:
                Pay(goldNum + " " + extStr + "|" + DateTime.Now.Ticks);
                // Records the sign the same way as the case above.
                writeServerSignToLog();
                break;
            case SDKPlatformType.huawei:
                Pay(money + " 元宝 可购买游戏中道具 " + roleData.roleId + "|" + extStr);
                break;
            case SDKPlatformType.OPPO:
                Pay( extStr + " " + money + " " + goldNum + "元宝 元宝");
                break;
            case SDKPlatformType.mumayi:
                Pay(ServerConfig.serverId + " " + roleData.nickname + " " + roleData.lvl + " 元宝 " + money + " " + extStr);
                break;
            case SDKPlatformType.EFun:
            case SDKPlatformType.JjEfun:
                Pay(roleData.roleId + " " + roleData.nickname + " " + roleData.lvl + " " + ServerConfig.serverId + " " + extStr + " " + money + " " + money + "CNY " + goldNum + "元宝");
                break;
            case SDKPlatformType.shenqi:
                Pay(extStr + "|" + DateTime.Now.Ticks + " " + ServerConfig.serverId + " " + money + " " + goldNum + " 元宝");
                break;
            case SDKPlatformType.WeiUU:
                Pay("207000010 元宝 " + goldNum + "元宝 " + money + " " + extStr + "|" + DateTime.Now.Ticks);
                break;
            case SDKPlatformType.yyw:
                Pay("元宝 " + money * 100 + " " + extStr);
                break;
            case SDKPlatformType.zhidian:
                // stringAppend joins the five values with single spaces, so 20 gold gives "200
                // 207000010 元宝 20" followed by the extension.
                Pay(stringAppend(" ", money * 100, "207000010", "元宝", goldNum, extStr));
                break;
            case SDKPlatformType.junhai:
                Pay(roleData.roleId + " " + roleData.nickname + " " + ServerConfig.serverId + " 元宝 207000010 " + goldNum + " " + money + " " + extStr);
                break;
            case SDKPlatformType.AnySDK:
                // Sends yuan and the role's current gold balance, not the purchased amount.
                Pay(money + " " + roleData.moneyData.gold + " " + extStr + "|" + DateTime.Now.Ticks);
                break;
            case SDKPlatformType.yinhu:
            case SDKPlatformType.U8:
                Pay(extStr + "|" + DateTime.Now.Ticks + " " + money);
                break;
            case SDKPlatformType.ycx:
                Pay(ServerConfig.serverId + " " + extStr + "|" + DateTime.Now.Ticks + " " + roleData.roleId + " " + roleData.nickname + " " + money);
                break;
            case SDKPlatformType.huowu:
                // VIP level derived from vipType: a positive value gives vipType % 100 + 1, so 105
                // gives 6 and 100 gives 1; zero or a negative value gives 0. Other cases and
                // UpdatePlayerInfo repeat the same formula.
                int vip = roleData.vipType > 0 ? roleData.vipType % 100 + 1 : 0;
                Pay(goldNum + "," + roleData.moneyData.gold + "," + money + "," + money + "," + roleData.roleId + "," + roleData.lvl +
                    "," + roleData.nickname + "," + ServerConfig.serverId + "," + ServerConfig.serverName + "," + "vip" + vip + "," + extStr);
                break;
            case SDKPlatformType.easouyyb:
                // Does not pay yet. GetPayType fetches a status from a fixed endpoint, and
                // GetPayTypeComplete puts that status in front of this string before calling Pay.
                // Here the extension joins its fields with underscores and adds the user id.
                GetPayType("http://203.0.113.10:8098/DataAnalysis/parameter/sdkStatus", goldNum + " " + ServerConfig.sign + "_" + ServerConfig.market + "_" + ServerConfig.userID + "_" + DateTime.Now.Ticks + " " + money);
                break;
            case SDKPlatformType.QQ:
                Pay(goldNum + " 207000010 " + extStr + "|" + DateTime.Now.Ticks + " " + money);
                writeServerSignToLog();
                break;
            case SDKPlatformType.kxylewan:
                Pay(extStr + "|" + DateTime.Now.Ticks + " " + money);
                break;
            case SDKPlatformType.ycx19:
                int sdkVersion = !string.IsNullOrEmpty(sdkConfigVersion) ? Convert.ToInt32(sdkConfigVersion.Replace(".", "")) : 1130;
                if (sdkVersion < 1150)
                {
                    Pay(extStr + "|" + DateTime.Now.Ticks + " " + money * 100 + " " + roleData.moneyData.gold);
                }
                else
                {
                    // Newer format: the order key is sign_market_ followed directly by the Unix
                    // time from TimeTransform and the current millisecond (0 to 999), with no
                    // separator between them. The amount in fen and the current gold follow.
                    Pay(ServerConfig.sign + "_" + ServerConfig.market + "_" + TimeTransform.GetUnix() + DateTime.Now.Millisecond + " " + money * 100 + " " + roleData.moneyData.gold);
                }
                break;
            case SDKPlatformType.sy37:
                Pay(goldNum + " " + extStr + "|" + DateTime.Now.Ticks + " " + money);
                break;
            case SDKPlatformType.sy19:
                // Same string as the newer ycx19 branch, but without a version check.
                Pay(ServerConfig.sign + "_" + ServerConfig.market + "_" + TimeTransform.GetUnix() + DateTime.Now.Millisecond + " " + money * 100 + " " + roleData.moneyData.gold);
                break;
            case SDKPlatformType.qianyouyyb:
                // Fetches a status from the center server first; GetPayTypeComplete then puts it
                // in front of this string. The extension joins sign, market, ticks and user id
                // with pipes.
                GetPayType("http://" + ServerConfig.center_server + "/jalsalor/center/api.php?r=paypackage&package=2780006",
                    goldNum + " " + extStr + "|" + DateTime.Now.Ticks + "|" + ServerConfig.userID + " " + money + " " + ServerConfig.serverId + " " + roleData.roleId + " " + roleData.nickname);
                break;
            case SDKPlatformType.fengeiyyb:
                Pay(goldNum + " " + extStr + "|" + DateTime.Now.Ticks + " " + money);
                writeServerSignToLog();
                break;

            case SDKPlatformType.xiuxianjue:
                Pay(money*100 + " " + extStr);
                break;
            case SDKPlatformType.gemjy:
                // This channel takes gold (money * EXCHANGE_RATE), not yuan or fen.
                Pay(ServerConfig.serverId + " " + roleData.nickname + " " + money * EXCHANGE_RATE + " " + extStr);
                break;
            case SDKPlatformType.dkm:
                // Gold, then yuan, then the extension with the user id after a pipe.
                Pay(goldNum + " " + money + " " + extStr + "|" + ServerConfig.userID);
                break;
            case SDKPlatformType.LXM:
                Pay(extStr + "_" + ServerConfig.userID + " " + money + " " + ServerConfig.serverId + " " + goldNum);
                break;
            case SDKPlatformType.lyhg:
                // Sends only the product id and the extension; the gold amount is not part of the
                // string.
                Pay(waresid + " " + extStr);
                break;
            case SDKPlatformType.htp:
                Pay(money + " " + ServerConfig.serverId + " " + extStr + "|" + DateTime.Now.Ticks);
                break;
            case SDKPlatformType.hgGoogle:
                // Sends the product id, then extStr with a fixed suffix attached directly, then
                // extStr again as a separate word.
                Pay(waresid + " " + extStr + "PAY_KEY_PLACEHOLDER " + extStr);
                break;
            case SDKPlatformType.hgTStore:
                Pay(waresid + " " + extStr + "PAY_KEY_PLACEHOLDER " + extStr + " " + goldNum);
                break;
            case SDKPlatformType.yuedongquan:
                //拼url地址
                posturl = string.Format("http://{0}/jalsalor/api/quxun_callback.php?getOrderId=2&ext={1}&price={2}", 
                ServerConfig.center_server, extStr + "|" + ServerConfig.userID, money);
                // posturl was replaced above rather than extended, and the price is in yuan.
                // GetOrderId adds role and server fields; loadServerComplete then calls Pay with
                // this text followed by the returned orderId, or does not pay if no id came back.
                GetOrderId(money + " 元宝", posturl);
                break;
            case SDKPlatformType.QuXun:
                posturl += string.Format("quxun&getOrderId=1&sid={0}&subject={1}&param={2}&price={3}",
                    openId, DataUtils.UrlEncode("元宝"), extStr + "|" + DateTime.Now.Ticks, money * 100);
                // Appends to the base posturl, so the r value becomes quxun, and openId must be
                // set before this or sid is empty. The price is in fen, so 100 gold gives 1000,
                // and the native Pay later receives only the returned orderId.
                GetOrderId((money * 100).ToString(), posturl);
                break;
            case SDKPlatformType.easou:
                Pay(money + " " + roleData.roleId + " " + extStr + "|" + ServerConfig.userID + "|" + DateTime.Now.Ticks);
                break;
            case SDKPlatformType.ZSY:
                // Uses the hyphenated serverName built above rather than the raw
                // ServerConfig.serverName.
                Pay(ServerConfig.serverId + " " + serverName + " " + roleData.roleId + " " + roleData.nickname + " " + money + " " + extStr + "|" + DateTime.Now.Ticks);
                break;
            case SDKPlatformType.FeiYue:
                Pay(ServerConfig.serverId + " " + roleData.roleId + " " + roleData.nickname + " " + extStr + " " + money * 100);
                break;
            case SDKPlatformType.fengjiand:
                // Sends money * EXCHANGE_RATE instead of goldNum. That is goldNum rounded down to
                // a multiple of 10, so 105 gold is sent as 100.
                Pay(money + " 207000010 " + money * EXCHANGE_RATE + " " + roleData.roleId + " " + roleData.lvl + " " + roleData.nickname + " " + ServerConfig.serverId + " " + serverName + " " + roleData.vipType + " " + extStr);
                break;
            case SDKPlatformType.kuaiwan:
                Pay((money * 100) + " " + extStr + "|1");
                break;
            case SDKPlatformType.wamai:
                // Sends the same rounded gold as the fengjiand case, and later also the fen
                // amount.
                Pay(money * EXCHANGE_RATE + " " + ServerConfig.userID + " " + ServerConfig.serverId + " " + serverName + " "
                    + roleData.roleId + " " + roleData.nickname + " " + roleData.lvl + " " + CreateRoleTime + " " + roleData.vipType + " "
                    + (money * 100) + " " + extStr);
                break;
            case SDKPlatformType.huiyao:
                Pay((money * 100) + " 207000010 " + extStr);
                break;
            case SDKPlatformType.RuiNuo:
                Pay(money + " " + extStr + " " + roleData.roleId + " " + roleData.nickname + " " + roleData.lvl + " " + serverName);
                break;
            case SDKPlatformType.samsung:
                Pay(waresid + " " + ServerConfig.userID + " " + money + " " + extStr);
                break;
            case SDKPlatformType.shenyou:
                Pay(ServerConfig.serverId + " " + money + " " + extStr);
                break;
            case SDKPlatformType.wanmi:
                // Uses the same VIP formula as the huowu case.
                int wVip = roleData.vipType > 0 ? roleData.vipType % 100 + 1 : 0;
                Pay(ServerConfig.serverId + " " + serverName + " " + roleData.roleId + " " + roleData.nickname + " " + roleData.lvl + " " + wVip
                    + " " + roleData.moneyData.gold + " " + guildName + " " + goodsTitle + " " + goldNum + " " + money + " " + waresid + " " + extStr);
                break;
            case SDKPlatformType.miaozhi:
                Pay(waresid + " " + goldNum + " " + money + " " + goodsTitle + " " + extStr + "|" + DateTime.Now.Ticks);
                break;
            case SDKPlatformType.mi:
                Pay(money + " " + roleData.moneyData.gold + " " + roleData.vipType + " " + roleData.lvl + " " + guildName
                    + " " + roleData.nickname + " " + roleData.roleId + " " + ServerConfig.serverId + " " + extStr);
                break;
            case SDKPlatformType.qihoo:
                // Sends EXCHANGE_RATE itself as a field, right after the yuan amount.
                Pay(money + " " + EXCHANGE_RATE + " " + goodsTitle + " 207000010 灵域戮仙 " + roleData.nickname + " " + roleData.roleId + " " + extStr);
                break;
            case SDKPlatformType.Vivo:
                // Asks the center server for an order first. GetOrderFromPhp reads the amount from
                // the third space-separated word of this text, which is money here, so the first
                // two words must each stay a single word.
                GetOrderFromPhp("元宝 可购买游戏中道具 " + money + " " + roleData.vipType + " " + roleData.lvl + " " + guildName
                    + " " + roleData.roleId + " " + roleData.nickname + " " + serverName);
                break;
            case SDKPlatformType.YY:
                Pay(stringAppend(" ", "207000010", goldNum, 0.1f, money, "元宝", ServerConfig.serverId, roleData.roleId, extStr + "|" + DateTime.Now.Ticks));
                break;
            case SDKPlatformType.dayu:
                // Half the gold amount, truncated, so 61 gold gives 30. The same value is used as
                // the suffix of a product id and as the amount, and the fields are joined with
                // pipes instead of spaces.
                int dayuMoney = (int)(0.5f * goldNum);
                Pay(ServerConfig.serverId + "|" + roleData.roleId + "|com.soldevex.evrevio." + dayuMoney + "|" + dayuMoney);
                break;
            case SDKPlatformType.JiuBang:
                int jiuBangVip = roleData.vipType > 0 ? roleData.vipType % 100 + 1 : 0;
                // Sends the current gold balance, then the VIP level worked out as in the huowu
                // case.
                Pay(roleData.moneyData.gold + " " + jiuBangVip + " 207000010 " + 0.1 + " " + goldNum + " " + extStr);
                break;
        }
	}

    /// <summary>
    /// Starts a JSON request. Success goes to GetPayTypeComplete with info carried as the custom
    /// parameter; failure goes to GetPaytypeError.
    /// </summary>
    private void GetPayType(string url,string info)
    {
        LoadManager.getInstance().LoadJson(url, GetPayTypeComplete,info, GetPaytypeError, null, 2);
    }

    /// <summary>
    /// Reads status from the JSON reply and sends it, a space and then the info string to the
    /// native Pay. Status 1 with info "100 ..." gives "1 100 ...".
    /// </summary>
    private void GetPayTypeComplete(LoadParam param)
    {
        Dictionary<string, object> dic = MiniJSON.Json.Deserialize(param.text) as Dictionary<string, object>;
        string state = JsonUtil.getString(dic, "status");
        Pay(state + " " + param.customParam);
    }

    /// <summary>
    /// A failed request ends here; nothing is paid or retried.
    /// </summary>
    private void GetPaytypeError(LoadRequest request)
    {
        
    }
    #endregion
    #endregion
    #region 接口函数
	/// <summary>
	/// Called only from Create.
	/// </summary>
	private static void Init()
	{
		CallSDKInterface("Init", null);
	}
	
	/// <summary>
	/// Passes the optional platform string straight through; a null value calls the native Login
	/// with no argument.
	/// </summary>
	public static void Login(string platform = null)
	{
		CallSDKInterface("Login", platform);
	}

    public static void LoginOut()
    {
        CallSDKInterface("LoginOut", null);
    }

    public static void ShowCenter()
    {
        CallSDKInterface("ShowCenter", null);
    }
	
	/// <summary>
	/// Shows the exit tips popup instead of exiting when no such popup is open, next-day gifts are
	/// waiting and the loaded scene is test. In every other case the native Exit runs, so once
	/// ExitTipsPopup.instance is set the next call exits.
	/// </summary>
	public static void Exit()
	{
        if (ExitTipsPopup.instance==null&&LoginGiftDataCenter.HasNextDayGifts() && Application.loadedLevelName == "test")ExitTipsPopup.getInstance().show();
        else CallSDKInterface("Exit", null);
	}
	
	/// <summary>
	/// The flag is sent in its string form, True or False.
	/// </summary>
	public static void ShieldPush(bool isShield)
	{
		CallSDKInterface("ShieldPush", isShield.ToString());
	}

    /** 调用SDK接口 */
    private static void Pay(string param)
    {
        CallSDKInterface("Pay", param);
    }
		
	public static void PopupDialog(string title, string content)
	{
		// Title and content are joined with a single space, so the native side receives one
		// string.
		CallSDKInterface("PopupDialog", title + " " + content);
	}
    /**  粘贴文本  */
    public static void copyToClipboard(string text)
    {
        CallSDKInterface("setClipboard", text);
    }
    /** 调用SDK接口 */
    private static void CallSDKInterface(string methodName, object param = null)
    {
        // Every native call goes through here. It fetches the current Android activity from
        // UnityPlayer and invokes the Java method with that name on it. Both Java references are
        // disposed when the using blocks end, so they are fetched fresh on each call.
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
        {
            // A null param calls the no-argument Java method; otherwise exactly one argument is
            // passed. A string, or the boxed int from UpdateLevel, must therefore match a
            // one-parameter Java method.
            if (param == null) jo.Call(methodName);
            else jo.Call(methodName, param);
        }
    }

    /// <summary>
    /// Joins the values with separator between them and none at the end, e.g. (",", 1, 2, 3) gives
    /// "1,2,3". An empty array makes the final index -1 and throws, and a null element throws on
    /// ToString.
    /// </summary>
    private static string stringAppend(string separator, params object[] textArr)
    {
        string result = "";
        for (int i = 0; i < textArr.Length - 1; i++)
        {
            result = LanUtil.StringConcat(new string[] { result, textArr[i].ToString(), separator });
        }
        result = LanUtil.StringConcat(new string[] { result, textArr[textArr.Length - 1].ToString() });
        return result;
    }

    /// <summary>
    /// Set by Create from the config's sixth word; false when the config resource is missing.
    /// </summary>
    public static bool IsDontNeedEffect = false;
    #endregion

    /// <summary>
    /// Used as the sid query value in the QuXun order request. It starts empty, and this class
    /// never assigns it.
    /// </summary>
    public static string openId = "";
    #region vivo支付请求
    /// <summary>
    /// Asks the center server for an order. The URL carries the amount and an ext field of sign,
    /// market and user id joined by pipes; loadServerComplete later builds the native Pay string
    /// from the reply and this text.
    /// </summary>
    private void GetOrderFromPhp(string text)
    {
        //通知s, 有玩家请求VIVO订单号
        string userId =  ServerConfig.userID.Split('_')[1];

        // The userId taken just above is the second underscore-separated part of
        // ServerConfig.userID, so a_b_c gives b, and an id with no underscore throws
        // IndexOutOfRangeException. The money value is the third space-separated word of text.
        string url = string.Format(
        "http://" + ServerConfig.center_server + "/jalsalor/api/pay_callback.php?r=vivo&type=PUSH&money={0}&ext={1}|{2}|{3}",
            text.Split(' ')[2],ServerConfig.sign,ServerConfig.market,userId);
        // The whole text is passed as the custom parameter and comes back unchanged as productId
        // in loadServerComplete.
        LoadManager.getInstance().LoadJson(url, loadServerComplete, text, loadServerError, null, 2);
    }
    #endregion
    /** 正式支付平台向U3D服务器请求订单号成功 */
    private void GetOrderId(string str, string url)
    {
        // Adds role id, nickname, server id and server name to the query; the names are
        // URL-encoded and the ids are not.
        RoleData roleData = RolePlayer.getInstance().roleData;
        url += string.Format("&roleID={0}&roleName={1}&serverID={2}&serverName={3}", roleData.roleId, DataUtils.UrlEncode(roleData.nickname), ServerConfig.serverId, DataUtils.UrlEncode(ServerConfig.serverName));

		// str travels along as the custom parameter. loadServerComplete puts it before the order
		// id for some channels and leaves it out for others.
		LoadManager.getInstance().LoadJson(url, loadServerComplete, str, loadServerError, null, 2);
    }

    /// <summary>
    /// Builds the final native Pay string from an order reply, depending on the channel. Cases that
    /// get no order id return without paying. A platform with no case here leaves text empty and
    /// still calls the native Pay with it.
    /// </summary>
    private void loadServerComplete(LoadParam param)
    {
        string text = "";

        Dictionary<string, object> dic = MiniJSON.Json.Deserialize(param.text) as Dictionary<string, object>;
        switch (SDKPlatform.CUR_PLATFORM)
        {
            case SDKPlatformType.Vivo:
                Print(param.text);
                string orderNumber = JsonUtil.getString(dic, "orderNumber");
                string accessKey = JsonUtil.getString(dic, "accessKey");
                string productId = param.customParam as string;
                // The native side gets the order number, the access key and then the entire
                // original text, not a single product id.
                text = orderNumber + " " + accessKey + " " + productId;
                break;

            case SDKPlatformType.WeiUU:
                string state = JsonUtil.getString(dic, "state");
                Print("state="+state);
                // Only state 1 continues; any other value ends here without paying.
                if (state == "1")
                {
                    string orderID = JsonUtil.getString(dic, "data.orderID");
                    text = param.customParam.ToString() + " " + orderID;
                }
                else return;
                break;
            case SDKPlatformType.QuXun:
                // Only the order id is sent; the amount string passed to GetOrderId is not used
                // here.
                text = JsonUtil.getString(dic, "orderId");
                if (string.IsNullOrEmpty(text)) return;
                break;
            case SDKPlatformType.yuedongquan:
                string id = JsonUtil.getString(dic, "orderId");
                if (string.IsNullOrEmpty(id)) return;
                text = param.customParam.ToString() + " " + id;
                break;
        }
        Print(text);
        CallSDKInterface("Pay", text);
    }

    private void loadServerError(LoadRequest error)
    {
        // Logs the failed URL only; no payment follows.
        Print("请求订单错误--" + error.requestUrl);
    }
	
    /**  SDK系统会在创建角色之后自动触发  */
    internal static void createRole()
    {
        // Sends a parameterless createRole for the listed channels unless the market is in
        // yywDontCreateRole; every other channel does nothing here.
        switch (SDKPlatform.CUR_PLATFORM)
        {
            case SDKPlatformType.yyw:
            case SDKPlatformType.zhidian:
            case SDKPlatformType.junhai:
            case SDKPlatformType.huowu:
            case SDKPlatformType.U8:
            case SDKPlatformType.JiuBang:
                if (yywDontCreateRole.Contains(ServerConfig.market)) return;
                CallSDKInterface("createRole");
                break;
        }
    }

    public static void ServerLogin()
    {
    }

    /// <summary>
    /// Reports the current role to the native SDK. It gathers name, guild, server name, level and
    /// VIP, builds the string the channel expects and sends it to the native UpdatePlayerInfo. Some
    /// channels first send CreateRole while IsCreateRole is set, and the ljapp and Quick cases call
    /// this method once more to send a second report.
    /// </summary>
    public static void UpdatePlayerInfo()
    {
        // Reads from PlayerData here, whereas Pay reads from RolePlayer.
        RoleData roleData = PlayerData.getInstance().data;
        string infoUpdate = null;
        bool sendCreateRole = false;

        string roleName = roleData.nickname;
        string leagueName = roleData.factionVo.name;
        // A nickname equal to the localised text with key 19 is replaced with the same fallback
        // text used for an empty guild.
        if (roleName.Equals(LanUtil.getValue("19")))//角色名说不出来的话就这样
        {
            roleName = LanUtil.getValue("105310");
        }
        if (string.IsNullOrEmpty(leagueName))
            leagueName = LanUtil.getValue("105310");

        //去掉 服 后的合服字符串
        string serverName = ServerConfig.serverName;
        // Same two-word hyphen join as in Pay, so "S1 S2" becomes "S1-S2".
        if (serverName.Split(' ').Length > 1)
        {
            serverName = ServerConfig.serverName.Split(' ')[0] + "-" + ServerConfig.serverName.Split(' ')[1];
        }

        // The level is reported as 1 whenever the role is in scene 60100; several cases use
        // roleData.lvl directly and ignore this.
        int roleLvl = (roleData.sceneId == 60100) ? 1 : roleData.lvl;
        Print("roleLvl=" + roleLvl + "  sceneId=" + roleData.sceneId);//60100为副本中

        // Same VIP formula as in Pay: 105 gives 6 and 0 gives 0.
        int vipNum = roleData.vipType > 0 ? roleData.vipType % 100 + 1 : 0;
        Print("CreateRoleTime=" + CreateRoleTime);
        UnityEngine.Debug.Log("UpdatePlayerInfo=====");
        // One case per channel. A platform with no case leaves infoUpdate null, so nothing is
        // sent, not even CreateRole.
        switch (SDKPlatform.CUR_PLATFORM)
        {
            case SDKPlatformType.yijie:
                infoUpdate = string.Format("{0} {1} {2} {3} {4} {5} {6} {7} {8}", roleData.roleId, roleName, roleLvl, ServerConfig.serverId, serverName, roleData.moneyData.gold, roleData.vipType, leagueName, CreateRoleTime);
                break;
            case SDKPlatformType.uc:
            case SDKPlatformType.uc2:
                infoUpdate = string.Format("{0} {1} {2} {3} {4} {5}", roleData.roleId, roleName, roleLvl, ServerConfig.serverId, serverName, CreateRoleTime);
                break;
            case SDKPlatformType.TanWan:
            case SDKPlatformType.TanWanDW:
                infoUpdate = ServerConfig.serverId.ToString();
                break;
			case SDKPlatformType.TanWanMS:
			case SDKPlatformType.TanWan51:
				infoUpdate = ServerConfig.serverId.ToString();
				break;
            case SDKPlatformType.OPPO:
                infoUpdate = ServerConfig.serverId + " " + roleName + " " + roleLvl;
                break;
            case SDKPlatformType.syg:
                infoUpdate = ServerConfig.serverId + " " + serverName + " " + roleName + " " + roleLvl;
                break;
            case SDKPlatformType.ljapp:
                infoUpdate = enterType + " " + roleData.roleId + " " + roleName + " " + roleLvl + " " + ServerConfig.serverId + " " + serverName + " " + roleData.moneyData.gold + " " + roleData.vipType + " " + leagueName;
                // On the first call enterType moves to "createRole" and the method calls itself
                // once after sending, so the SDK gets an enterServer report and then a createRole report.
                // enterType never goes back, so every later call sends only createRole.
                if (enterType == "enterServer")
                {
                    enterType = "createRole";
                    sendCreateRole = true;
                }
                break;
            case SDKPlatformType.XyzzQQ:
            case SDKPlatformType.CyQQ:
            case SDKPlatformType.LxQQ:
            case SDKPlatformType.LsyQQ:
            case SDKPlatformType.YSDK:
            case SDKPlatformType.easouyyb:
            case SDKPlatformType.QQ:
            case SDKPlatformType.qianyouyyb:
            case SDKPlatformType.fengeiyyb:
                infoUpdate = ServerConfig.serverId + " " + roleName + " " + roleLvl;
                break;
            case SDKPlatformType.ZSY:
                infoUpdate = roleData.roleId + " " + serverName + " " + roleLvl;
                break;
            case SDKPlatformType.FeiYue:
                infoUpdate = roleData.roleId + " " + roleData.lvl + " " + roleName + " " + ServerConfig.serverId + " " + serverName;
                break;
            case SDKPlatformType.JjEfun:
            case SDKPlatformType.EFun:
                infoUpdate = roleName + " " + roleLvl + " " + ServerConfig.serverId + " " + serverName + " " + roleData.roleId;
                break;
            case SDKPlatformType.Quick:
                infoUpdate = enterType + " " + ServerConfig.serverId + " " + serverName + " " + roleName + " " + roleData.roleId + " " + roleLvl + " " + roleData.vipType + " " + roleData.moneyData.gold + " " + leagueName;
                // Same one-time switch as the ljapp case; the two share enterType.
                if (enterType == "enterServer")
                {
                    enterType = "createRole";
                    sendCreateRole = true;
                }
                break;
            case SDKPlatformType.shenqi:
                infoUpdate = ServerConfig.serverId + " " + ServerConfig.serverId + " " + roleData.roleId + " " + roleData.nickname;
                break;
            case SDKPlatformType.WeiUU:
                infoUpdate = roleData.roleId + " " + roleLvl + " " + roleName + " " + ServerConfig.serverId + " " + serverName + " " + roleData.vipType + " " + roleData.moneyData.gold;
                break;
            case SDKPlatformType.huawei:
                infoUpdate = roleLvl + " " + roleName + " " + ServerConfig.serverId + " " + leagueName;
                break;
            case SDKPlatformType.Vivo:
                infoUpdate = roleData.roleId + " " + roleLvl + " " + ServerConfig.serverId + " " + roleName + " " + serverName;
                break;
            case SDKPlatformType.JiuBang:
                // Fields are joined with & rather than spaces, and this case uses the raw server
                // name and roleData.league_name instead of the cleaned values above.
                infoUpdate = roleName + "&" + roleLvl + "&" + ServerConfig.serverId + "&" + ServerConfig.serverName + "&" + roleData.moneyData.gold + "&" + vipNum + "&" + roleData.league_name;
                break;
            case SDKPlatformType.yyw:
                infoUpdate = roleData.roleId + " " + roleData.nickname + " " + roleLvl + " " + ServerConfig.serverId + " " + ServerConfig.serverName + " " + CreateRoleTime;
                break;
            case SDKPlatformType.zhidian:
                // stringAppend joins role id, level, nickname, server id and server name with
                // commas.
                infoUpdate = stringAppend(",", roleData.roleId, roleLvl, roleData.nickname, ServerConfig.serverId, ServerConfig.serverName);
                break;
            case SDKPlatformType.junhai:
                // A null league name becomes unknown here; the huowu case below uses none instead.
                string unleague_name = (roleData.league_name == null) ? "unknown" : roleData.league_name;
                int vip = roleData.vipType > 0 ? roleData.vipType % 100 + 1 : 0;
                infoUpdate = ServerConfig.serverId + "," + ServerConfig.serverName + "," + roleData.roleId +
                    "," + roleData.nickname + "," + roleLvl + "," + vip + "," + roleData.moneyData.gold + "," + unleague_name;
                break;
            case SDKPlatformType.AnySDK:
                infoUpdate = roleData.roleId + " " + roleName + " " + roleLvl + " " + ServerConfig.serverId + " " + serverName;
                // CreateRole is sent with the same string before the regular UpdatePlayerInfo, and
                // only on the first call after IsCreateRole was set.
                if (IsCreateRole)
                {
                    CallSDKInterface("CreateRole", infoUpdate);
                    IsCreateRole = false;
                }
                break;
            case SDKPlatformType.yinhu:
                // ToolUtil.career is indexed by roleData.career, so the career value must be a
                // valid index for it.
                infoUpdate = ServerConfig.serverId + " " + serverName + " " + roleData.roleId + " " + roleName + " " + roleLvl + " " + roleData.moneyData.gold + " " + ToolUtil.career[roleData.career] + " " + vipNum;

                if (IsCreateRole)
                {
                    CallSDKInterface("CreateRole", infoUpdate);
                    IsCreateRole = false;
                }
                break;
            case SDKPlatformType.ycx:
                infoUpdate = ServerConfig.serverId.ToString();
                break;
            case SDKPlatformType.huowu:
                string unleagueName = (roleData.league_name == null) ? "none" : roleData.league_name;
                int vipType = roleData.vipType > 0 ? roleData.vipType % 100 + 1 : 0;
                infoUpdate = roleData.roleId + "," + roleData.moneyData.gold + "," + roleData.lvl + "," + roleData.nickname + "," +
                    ServerConfig.serverId + "," + ServerConfig.serverName + "," + unleagueName + "," + vipType;
                break;
            case SDKPlatformType.U8:
                infoUpdate = ServerConfig.serverId + " " + serverName + " " + roleData.roleId + " " + roleName + " " + roleLvl + " " + vipNum + " " + roleData.moneyData.gold;
                break;
            case SDKPlatformType.kxylewan:
                infoUpdate = roleName + " " + serverName + " " + roleLvl + " " + roleData.moneyData.gold;
                break;
            case SDKPlatformType.ycx19:
            case SDKPlatformType.sy19:
                int sdkVersion = !string.IsNullOrEmpty(sdkConfigVersion) ? Convert.ToInt32(sdkConfigVersion.Replace(".", "")) : 1130;
                infoUpdate = ServerConfig.serverId + " " + serverName + " " + roleData.roleId + " " + roleName + " " + roleLvl + " " + leagueName + " " + CreateRoleTime + " " + roleData.vipType;
                // Below version 1150, IsCreateRole is neither used nor cleared here, so it stays
                // true.
                if (sdkVersion >= 1150)
			    {
                    if (IsCreateRole)
                    {
                        CallSDKInterface("CreateRole", infoUpdate);
                        IsCreateRole = false;
                    }
			    }
                break;
            case SDKPlatformType.sy37:
                infoUpdate = ServerConfig.serverId + " " + serverName + " " + roleData.roleId + " " + roleName + " " + roleData.lvl + " " + roleData.moneyData.gold + " " + leagueName + " " + roleData.vipType + " " + CreateRoleTime;
                if (IsCreateRole)
                {
                    CallSDKInterface("CreateRole", infoUpdate);
                    IsCreateRole = false;
                }
                break;
            case SDKPlatformType.LXM:
                infoUpdate = ServerConfig.serverId + " " + roleData.roleId;
                // Sending CreateRole clears the flag, so the inner check always passes and
                // CreateRoleFinish follows right away with the same string.
                if (IsCreateRole)
                {
                    CallSDKInterface("CreateRole", infoUpdate);
                    IsCreateRole = false;
                    if (!IsCreateRole)
                    {
                        CallSDKInterface("CreateRoleFinish", infoUpdate);
                    }
                }
                break;
            case SDKPlatformType.xiuxianjue:
                infoUpdate = roleData.roleId + " " + roleName + " " + roleData.lvl + " " + ServerConfig.serverId + " " + serverName + " " + roleData.moneyData.gold + " " + roleData.vipType + " " + leagueName + " " + CreateRoleTime;
                if (IsCreateRole)
                {
                    CallSDKInterface("CreateRole", infoUpdate);
                    IsCreateRole = false;
                }
                // Only the ljapp and Quick cases change enterType, so on this channel it stays
                // enterServer. EnterServer is then sent with every update, after any CreateRole.
                if (enterType == "enterServer")
                {
                    CallSDKInterface("EnterServer", infoUpdate);
                }
                break;
            case SDKPlatformType.dkm:
                infoUpdate = roleData.roleId + " " + roleName + " " + roleData.lvl + " " + ServerConfig.serverId + " " + serverName;
                break;
            case SDKPlatformType.htp:
                infoUpdate = ServerConfig.serverId + " " + serverName + " " + roleData.roleId + " " + roleName + " " + roleData.lvl;
                break;
            case SDKPlatformType.hgGoogle:
                // Only the center server address is sent, with no role data.
                infoUpdate = ServerConfig.center_server;
                break;
            case SDKPlatformType.kuaiwan:
                infoUpdate = ServerConfig.serverId + " " + serverName + " " + roleData.roleId + " " + roleName + " " + roleLvl + " " + vipNum + " " + roleData.moneyData.gold;
                if (IsCreateRole)
                {
                    CallSDKInterface("CreateRole", infoUpdate);
                    IsCreateRole = false;
                }
                break;
            case SDKPlatformType.fengjiand:
                infoUpdate = ServerConfig.serverId + " " + serverName + " " + roleData.roleId + " " + roleName + " " + roleData.lvl + " "
                    + roleData.moneyData.gold + " " + ToolUtil.career[roleData.career] + " " + vipNum + " " + CreateRoleTime;
                if (IsCreateRole)
                {
                    CallSDKInterface("CreateRole", infoUpdate);
                    IsCreateRole = false;
                }
                break;
            case SDKPlatformType.wamai:
                infoUpdate = ServerConfig.userID + " " + ServerConfig.serverId + " " + serverName + " " + roleData.roleId + " " + roleName + " " + roleData.lvl + " " + CreateRoleTime + " " + leagueName + " " + vipNum;
                break;
            case SDKPlatformType.huiyao:
                infoUpdate = roleData.roleId + " " + roleName + " " + roleData.lvl + " " + ServerConfig.serverId + " " + serverName + " " + roleData.moneyData.gold + " " + vipNum + " " + leagueName;
                break;
            case SDKPlatformType.hgTStore:
                infoUpdate = ServerConfig.center_server;
                if (IsCreateRole)
                {
                    CallSDKInterface("CreateRole", infoUpdate);
                    IsCreateRole = false;
                }
                break;
            case SDKPlatformType.shenyou:
                infoUpdate = ServerConfig.serverId + " " + serverName + " " + roleData.roleId + " " + roleName;
                break;
			case SDKPlatformType.wanmi:
				int wVipNum = roleData.vipType > 0 ? roleData.vipType % 100 + 1 : 0;
				infoUpdate = ServerConfig.serverId + " " + serverName + " " + roleData.roleId + " " + roleName + " " + roleData.lvl + " " + wVipNum + " " + roleData.moneyData.gold + " " + leagueName;
                break;
        }

        // Sent only when a case set the string; any CreateRole call above has already gone out by
        // this point.
        if (infoUpdate != null)
        {
            Print(infoUpdate);
            CallSDKInterface("UpdatePlayerInfo", infoUpdate);
        }
        // Makes the one extra report for ljapp and Quick. By then enterType is createRole, so the
        // second call builds the createRole string and does not recurse again.
        if (sendCreateRole) UpdatePlayerInfo();
    }
    public static void UpdateLevel(int level)
    {
        // The three case groups do the same thing: skip markets in yywDontUpdateLevel, log, and
        // pass the level to the native UpdateLevel as an int. Platforms with no case here ignore
        // level changes.
        switch (SDKPlatform.CUR_PLATFORM)
        {
            case SDKPlatformType.yijie:
            case SDKPlatformType.uc:
            case SDKPlatformType.ZSY:
            case SDKPlatformType.shenqi:
            case SDKPlatformType.WeiUU:
            case SDKPlatformType.JjEfun:
            case SDKPlatformType.Quick:
            case SDKPlatformType.EFun:
            case SDKPlatformType.ljapp:
            case SDKPlatformType.syg:
            case SDKPlatformType.yyw:
            case SDKPlatformType.junhai:
            case SDKPlatformType.AnySDK:
            case SDKPlatformType.yinhu:
            case SDKPlatformType.uc2:
            case SDKPlatformType.huowu:
            case SDKPlatformType.U8:
            case SDKPlatformType.ycx19:
            case SDKPlatformType.sy37:
            case SDKPlatformType.sy19:
            case SDKPlatformType.xiuxianjue:
            case SDKPlatformType.dkm:
            case SDKPlatformType.LXM:
            case SDKPlatformType.kuaiwan:
                //玩玩特殊处理
                if (yywDontUpdateLevel.Contains(ServerConfig.market)) return;
                Print("等级提升--" + level);
                CallSDKInterface("UpdateLevel", level);
                break;
            case SDKPlatformType.shenyou:
            case SDKPlatformType.hgTStore:
                if (yywDontUpdateLevel.Contains(ServerConfig.market)) return;
                Print("等级提升--" + level);
                CallSDKInterface("UpdateLevel", level);
                break;
            case SDKPlatformType.Vivo:
            case SDKPlatformType.JiuBang:
                if (yywDontUpdateLevel.Contains(ServerConfig.market)) return;
                Print("等级提升--" + level);
                CallSDKInterface("UpdateLevel", level);
                break;
        }
    }
    #region 自己服务器记录充值
    /// <summary>
    /// Sends a report to the given URL with serverFlag and market appended, so msg must already
    /// contain a query string because the additions start with &amp;. On success the sign file is
    /// deleted. No failure handler is set, so after a failure the file stays for the next report.
    /// </summary>
    public void SendMsgToPhp(string msg)
    {
        yybUrl = msg + "&serverFlag=" + serverSign + "&market=" + ServerConfig.market;
        LoadManager.getInstance().LoadJson(yybUrl, SendComplete, null, null, null, 2);
    }

    private void SendComplete(LoadParam param)
    {
        Print(param.text);
        RemoveServerLog();
    }

    /// <summary>
    /// Sign used for reports: the first line of server.data when the file exists and that line is
    /// not empty, otherwise the current ServerConfig.sign. A read error also falls back to
    /// ServerConfig.sign.
    /// </summary>
    private string serverSign
    {
        get
        {
            serverLogPath = Application.persistentDataPath + "/server.data";
            if (File.Exists(serverLogPath))
            {
                try
                {
                    using (StreamReader sr = new StreamReader(serverLogPath))
                    {
                        string sign = sr.ReadLine();
                        if (string.IsNullOrEmpty(sign)) return ServerConfig.sign;
                        return sign;
                    }
                }
                catch (Exception)
                {
                    return ServerConfig.sign;
                }
            }
            return ServerConfig.sign;
        }
    }
    /// <summary>
    /// Overwrites server.data with the current sign as UTF-8 instead of appending, so only the most
    /// recent payment's sign is kept. Write errors are not caught here.
    /// </summary>
    public static void writeServerSignToLog()
    {
        serverLogPath = Application.persistentDataPath + "/server.data";
        using (StreamWriter sw = new StreamWriter(serverLogPath, false, Encoding.UTF8))
        {
            sw.WriteLine(ServerConfig.sign);
        }
    }

    /// <summary>
    /// Deletes the sign file if it exists, so the next report falls back to ServerConfig.sign.
    /// </summary>
    public static void RemoveServerLog()
    {
        serverLogPath = Application.persistentDataPath + "/server.data";
        if (File.Exists(serverLogPath))
        {
            File.Delete(serverLogPath);
        }
    }
    #endregion

    #region
    public static void GetChannelID()
    {
        CallSDKInterface("GetChannelID");
    }
    #endregion
    #region 应用宝相关接口
    /** 应用宝检测登陆回调*/
    public void CheckYYBLogin(string check)
    {

    }
    internal static void TurnToAppStore()
    {

    }
    /** 应用宝检测LoginOut回调*/
    public void CheckLoginOut(string check)
    {

    }

    /** 应用宝检测ShowCenter回调*/
    public void CheckShowCenter(string check)
    {

    }

    #endregion
    #region u3d的方法
    /// <summary>
    /// Expects two space-separated numbers, x then y, such as "0.5 -1". They are written into
    /// Joystick.position only while MoveUtil.canMove is true, and a string with fewer than two
    /// words or a non-numeric part throws.
    /// </summary>
    public void OnMove(string direction)
    {
        if (MoveUtil.canMove())
        {
            //方向改变
            string[] dir = direction.Split(' ');
            Joystick.position.x = float.Parse(dir[0]);
            Joystick.position.y = float.Parse(dir[1]);
        }
    }

    /// <summary>
    /// Maps a numeric key code to a game action: 0 clicks the NPC talk popup if it is open, 5
    /// toggles the experience panel, 6 sends change_monster and 8 clicks the task cell. 1 to 4, 7
    /// and anything above 8 do nothing, and non-integer input makes int.Parse throw.
    /// </summary>
    public void OnPress(string attackType)
    {
        Print("新游按键事件:" + attackType);
        int num = int.Parse(attackType);
        if (num < 5)
        {
            if (num==0&&NpcTalkPopup.instance!=null)
            {
                NpcTalkPopup.instance.Click(null);
            }
        }
        else
        {
            switch (num)
            {
                case 5:
                    // The toggle happens only while MainPanel.isShowIconState is true. Showing the
                    // panel hides the bottom bar, and hiding the panel shows the bar again.
                    if (MainPanel.isShowIconState)
                    {
                        if (ExpPanel.isShow)
                        {
                            AppFacade.getInstance().SendNotification("hideExpPanel");
                            AppFacade.getInstance().SendNotification("hideOrShowBottom", true);
                        }
                        else
                        {
                            AppFacade.getInstance().SendNotification("showExpPanel", 10);
                            AppFacade.getInstance().SendNotification("hideOrShowBottom", false);
                        }
                    }
                    break;
                case 6:
                    AppFacade.getInstance().SendNotification("change_monster");
                    break;
                case 7:
                    break;
                case 8:
                    if (TaskCell.Instance!=null)TaskCell.Instance.onClick(null);
                    break;
            }
        }
        
    }

    public void OnMessage(string msg)
    {
        // Empty or null messages are dropped; others are handled first and then logged.
        if (string.IsNullOrEmpty(msg)) return;
        SDKMessageHandle.HandleMessage(msg);
        Print(msg);
    }

    // Key-down lasts one rendered frame, so it is read every frame and kept for the next fixed step.
    private bool backKeyDown = false;

    void Update()
    {
        // Escape and Home both count as the back key.
        if (Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Home)) backKeyDown = true;
    }

    /// <summary>
    /// Handles at most one back press per cooldown. A press sets count to 1 and calls Exit; count
    /// then rises each fixed step and returns to 0 once it passes EXCHANGE_RATE, after 10 more
    /// steps (values 2 to 11). Presses during that time are cleared and never replayed, and the
    /// cooldown length changes whenever EXCHANGE_RATE does.
    /// </summary>
    void FixedUpdate()
    {
        bool pressed = backKeyDown;
        backKeyDown = false;
        if (count > 0)
        {
            count++;
            if (count > EXCHANGE_RATE) count = 0;
        }
        else
        {
            if (pressed)
            {
                count++;
                Exit();
            }
        }
    }

    /// <summary>
    /// Writes the message to Debug.Log at normal log level; all logging in this class goes through
    /// here except one direct Debug.Log call.
    /// </summary>
    public static void Print(string msg)
    {
        UnityEngine.Debug.Log(msg);
    }
    #endregion
}
