/*
 * Names the channels a build can target and holds the current one in a static field.
 */
namespace AssemblyCSharp
{
    /** The channels the game is built for. */
    public enum SDKPlatformType
    {
        /// <summary>
        /// Values count from 0 in listed order, so reordering changes them; the host sets the
        /// channel by member name, as in SDKPlatform.CUR_PLATFORM LeWan.
        /// </summary>
        yijie, uc, uc2, Quick, XyzzBaidu, baidu, ljapp, syg, TanWan, TanWanDW, TanWanMS, TanWan51, LeWan,
        XyzzQQ, CyQQ, LxQQ, LsyQQ, YSDK, huawei, OPPO, mumayi, EFun, JjEfun, shenqi, WeiUU, yyw, zhidian,
        junhai, AnySDK, yinhu, U8, ycx, huowu, easouyyb, QQ, kxylewan, ycx19, sy37, sy19, qianyouyyb,
        fengeiyyb, xiuxianjue, gemjy, dkm, LXM, lyhg, htp, hgGoogle, hgTStore, yuedongquan, QuXun, easou,
        ZSY, FeiYue, fengjiand, kuaiwan, wamai, huiyao, RuiNuo, samsung, shenyou, wanmi, miaozhi, mi,
        qihoo, Vivo, YY, dayu, JiuBang
    }

    /// <summary>
    /// CUR_PLATFORM starts at yijie, the enum's zero value, until something sets it.
    /// </summary>
    public class SDKPlatform
    {
        /** the channel this build is for */
        public static SDKPlatformType CUR_PLATFORM;
    }
}
