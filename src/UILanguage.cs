/*
 * Fixed Chinese UI message strings, exposed as static readonly fields for display code to read.
 * QuitInfo and EndlessInfo contain a {0} placeholder for string.Format: the first takes a minute
 * count, the second a level number.
 */
using UnityEngine;

public class UILanguage
{
    /// <summary>
    /// The \n splits the prompt into two lines.
    /// </summary>
    public static readonly string QuitInfo = "{0}分钟后将获得好玩丰富的奖励\n您真的要离开吗？";
    public static readonly string QuitInfo2 = "在线奖励可以领取了\n您真的要离开吗？";

    public static readonly string RoleUnlock = "所选角色未解锁";
    public static readonly string Proplacking = "道具不足";
    public static readonly string Engerylacking = "亲,体力不足,无法闯关,快快补充体力吧!";
    public static readonly string EndlessInfo = "通关闯关模式第{0}关后解锁";
    public static readonly string AwakeInfo = "敬请期待";
    public static readonly string StupidInfo = "温馨提示:当前数据已经配错,请更正";
    public static readonly string DailyHadInfo = "今天已经签到了";
    public static readonly string CongratulationInfo = "恭喜获得";
    public static readonly string HadGetInfo = "已领取过了！";
    public static readonly string Activity = "暂无最新活动，敬请期待";
    public static readonly string Diamondlacking = "钻石不足";
    public static readonly string ExchangeError = "验证码有误!";
    public static readonly string LackTotem = "神秘图腾不足!";



}
