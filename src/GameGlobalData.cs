using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Only setters hold these values. The empty constructor loads nothing, so numbers read 0 and
/// magnetPropConsume reads null until something assigns them.
/// </summary>
public class GameGlobalData : SingletonNoMono<GameGlobalData>
{
    public GameGlobalData()
    {

    }

    #region ------------------玩家控制相关全局常量

    /// <summary>
    /// 冲刺的高度
    /// </summary>
    public float flySprintHeight { get; set; }

    /// <summary>
    /// 冲刺的速度
    /// </summary>
    public float flySprintSpeed { get; set; }

    /// <summary>
    /// 飞行最大时间
    /// </summary>
    public float flyHighestTime { get; set; }

    /// <summary>
    /// 飞行翅膀打开范围
    /// </summary>
    public float flyWingRange { get; set; }

    /// <summary>
    /// 玩家靠左屏幕位置
    /// </summary>
    public int roleScreenEdge { get; set; }

    /// <summary>
    /// 魔法棒范围
    /// </summary>
    public float magicwandPropScoperadius { get; set; }

    /// <summary>
    /// 变身范围
    /// </summary>
    public float transformPropScoperadius { get; set; }

    /// <summary>
    /// 飞行道具消失时间
    /// </summary>
    public int flyPropVanishTime { get; set; }

    /// <summary>
    /// 1级磁铁的消耗
    /// </summary>
    public Dictionary<int, int> magnetPropConsume { get; set; }

    /// <summary>
    /// 超过该时间选择人物UI自动消失
    /// </summary>
    public float roleSelectChangeTimeUI { get; set; }

    /// <summary>
    /// 人物隐身时间
    /// </summary>
    public int roleInvincibleTime { get; set; }


    public float resurgenceUiCloseTime { get; set; }

    /// <summary>
    /// 魔法棒道具速度时间
    /// </summary>
    public float magicwandPropSpeedTime { get; set; }

    /// <summary>
    /// 护盾冷却时间
    /// </summary>
    public float shieldPropCd { get; set; }

    /// <summary>
    /// 磁铁冷却时间
    /// </summary>
    public float magnetPropCd { get; set; }
    /// <summary>
    /// 获得道具tip自动消失的时间
    /// </summary>
    public float resurgenceUiClose { get; set; }
    #endregion

    #region ------------------玩家体力恢复时间

    /// <summary>
    /// 体力恢复时间
    /// </summary>
    public int energyRecoverTime { get; set; }

    /// <summary>
    /// 体力初始值
    /// </summary>
    public int energyStartValue { get; set; }

    /// <summary>
    /// 体力每次恢复的数值
    /// </summary>
    public int energyRecoverValue { get; set; }

    /// <summary>
    /// 体力关卡消耗值
    /// </summary>
    public int energyPassConsume { get; set; }

    /// <summary>
    /// 如果玩家没有体力，但是--只要一关卡就立刻恢复
    /// </summary>
    public int unEnergyRecoverValue { get; set; }

    /// <summary>
    /// 初始的免费复活次数
    /// </summary>
    public int initialFreeResurgenceTime { get; set; }

    #endregion

    #region 今日推荐礼包消失时间

    /// <summary>
    /// 今日推荐礼包消失时间
    /// </summary>
    public float multipleGiftVanishTime { get; set; }

    #endregion

    #region 裸奔的任务分割关卡

    /// <summary>
    /// 裸奔解锁关卡
    /// </summary>
    public int endlessModelUnlock { get; set; }

    /// <summary>
    /// 复活UI显示几次提示
    /// </summary>
    public int openRebornUITm { get; set; }

    #endregion
}
