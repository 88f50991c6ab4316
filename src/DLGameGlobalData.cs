using System.Collections.Generic;

/// <summary>
/// 游戏中的数据配置
/// </summary>
public class DLGameGlobalData : SingletonNoMono<DLGameGlobalData>
{
    /// <summary>
    /// 磁铁吸收半径
    /// </summary>
    public int magnetPropRadius { get; set; }

    /// <summary>
    /// 复活倒计时自动复活时间
    /// </summary>
    public float rebornUISliderTime { get; set; }

    /// <summary>
    /// 弹出复活界面时间
    /// </summary>
    public int openRebornUITm { get; set; }

    /// <summary>
    /// 血量阶数最大值
    /// </summary>
    public int hpRowMax { get; set; }

    /// <summary>
    /// 失败次数达成几次出限时图标
    /// </summary>
    public int reBornToFailure { get; set; }

    /// <summary>
    /// 每日免费复活方式  1--道具奖励 2--自动复活
    /// </summary>
    public int freeRebornTime { get; set; }

    /// <summary>
    /// 技能界面强行开放的技能到了四阶之后的加枚举  9--Type1fulldoublescore  10--Type1fulldoublescore 11--Type2fulldouble
    /// </summary>
    public string skillPropAddString { get; set; }

    /// <summary>
    /// 游戏内技能展示方式  0--使用后变灰 1--使用后获得器
    /// </summary>
    public int gameSkillStyle { get; set; }

    /// <summary>
    /// 体力初始值
    /// </summary>
    public int energyStartValue { get; set; }

    /// <summary>
    /// 每过一关体力的消耗值
    /// </summary>
    public int energyPassConsume { get; set; }

    /// <summary>
    /// 体力增加的间隔时间------不用在每个爱心单独配 -1是不恢复
    /// </summary>
    public int energyEachRecoverTime { get; set; }

    /// <summary>
    /// 体力最大值------免费体力的上限及验证方式 0是不限制 EnergyId = 3要去服务器读
    /// </summary>
    public int energyMaxRecoverTime { get; set; }

    /// <summary>
    /// 玩家从没爱心开始嫌体力恢复需要的时间单位 分
    /// </summary>
    public int energyZeroRecoverTime { get; set; }

    /// <summary>
    /// 护盾消耗的道具ID
    /// </summary>
    public int shieldconsumeid { get; set; }

    /// <summary>
    /// 护盾消耗的道具数量 !!!! 到服务器的商品库里读取
    /// </summary>
    public int shieldconsumecount { get; set; }

    /// <summary>
    /// 护盾CD 秒
    /// </summary>
    public int shieldPropCD { get; set; }

    /// <summary>
    /// 引力消耗的道具ID
    /// </summary>
    public int magentconsumeid { get; set; }

    /// <summary>
    /// 引力消耗的道具数量 !!!! 到服务器的商品库里读取
    /// </summary>
    public int magentconsumecount { get; set; }

    /// <summary>
    /// 引力CD 秒
    /// </summary>
    public int magentPropCD { get; set; }

    /// <summary>
    /// 冲刺消耗的道具ID
    /// </summary>
    public int sprintconsumeid { get; set; }

    /// <summary>
    /// 冲刺消耗的道具数量
    /// </summary>
    public int sprintconsumecount { get; set; }

    /// <summary>
    /// 冲刺CD 秒
    /// </summary>
    public int sprintPropCd { get; set; }

    /// <summary>
    /// 检测ps是否关闭了相关订单
    /// </summary>
    public int XLPackageID { get; set; }

    /// <summary>
    /// 菜单界面钻石帮助礼包ID
    /// </summary>
    public int KWLPackageID { get; set; }

    /// <summary>
    /// 提示用户用钱买十个的提示信息
    /// </summary>
    public string rebornCostInfo { get; set; }

    /// <summary>
    /// 提示用户钻石上限
    /// </summary>
    public string maxRMBtoexchange { get; set; }

    /// <summary>
    /// 蛋糕掉落次数的提示信息
    /// </summary>
    public string eggDroptimes { get; set; }

    /// <summary>
    /// 幸运物品界面自动关闭的时间
    /// </summary>
    public float getPropPanel_hideTime { get; set; }

    /// <summary>
    /// 游戏回到首页待机的时间
    /// </summary>
    public int gameToUI { get; set; }

    /// <summary>
    /// 失败界面弹出礼包
    /// </summary>
    public int useFailurePackage { get; set; }

    /// <summary>
    /// 选角界面弹出礼包 
    /// </summary>
    public int useSelectBeforePackage { get; set; }

    /// <summary>
    /// 免费累充礼包
    /// </summary>
    public int showfreePackageGet { get; set; }

    /// <summary>
    /// 菜单界面弹出礼包
    /// </summary>
    public int useMainPackage { get; set; }

    /// <summary>
    /// 关卡内礼包
    /// </summary>
    public int useGameInsidePackage { get; set; }

    /// <summary>
    /// 胜利界面弹出礼包
    /// </summary>
    public int useVictoryPackage { get; set; }

    /// <summary>
    /// 牧羊女
    /// </summary>
    public int pushFirstRole { get; set; }

    /// <summary>
    /// 灰太狼
    /// </summary>
    public int pushSecondRole { get; set; }

    /// <summary>
    /// 海绵宝宝
    /// </summary>
    public int pushThirdRole { get; set; }

    /// <summary>
    /// 小黄人
    /// </summary>
    public int pushFourthRole { get; set; }

    /// <summary>
    /// 巧虎
    /// </summary>
    public int pushFifthRole { get; set; }

    /// <summary>
    /// 熊二
    /// </summary>
    public int pushSixthRole { get; set; }

    /// <summary>
    /// 关卡内随机最低关卡限制
    /// </summary>
    public List<int> passSelectPanel_package { get; set; }

    /// <summary>
    /// 主界面送礼包出现的关卡
    /// </summary>
    public List<int> picturePanel_package { get; set; }

    /// <summary>
    /// 退出界面送礼包出现的关卡
    /// </summary>
    public List<int> exitPanel_package { get; set; }

    /// <summary>
    /// 城堡界面金币保护时间
    /// </summary>
    public int BTowngold { get; set; }

    /// <summary>
    /// 城堡界面钻石保护时间
    /// </summary>
    public int BTowndiamond { get; set; }

    /// <summary>
    /// 城堡界面体力保护时间
    /// </summary>
    public int BTownenergy { get; set; }

    /// <summary>
    /// 城堡界面将磁铁分钟的保护时常
    /// </summary>
    public int BTownmagnet { get; set; }

    /// <summary>
    /// 城堡界面将护盾分钟的保护时常
    /// </summary>
    public int BTownshield { get; set; }

    /// <summary>
    /// 城堡界面将加速分钟的保护时常
    /// </summary>
    public int BTownsprint { get; set; }

    /// <summary>
    /// 城堡界面将桥墩分钟的保护时常
    /// </summary>
    public int BTownfreereborn { get; set; }

    /// <summary>
    /// DL1活动界面 兑换券兑换5钻石是否有效 0-无效 1-有效
    /// </summary>
    public int dl1ActivityDiamond { get; set; }
}
