using UnityEngine;

public enum EGameMode
{
	/// <summary>
	/// UI is 0, so a default value means no game is running.
	/// </summary>
	UI = 0, //界面模式 没有游戏进行
    NormalGame,   //普通游戏
    EndlessGame,  //无尽模式
}

public enum EGameState
{
	None = 0,
    GSMain,
    GSLoading,
	GSSelect,
    GSGame,
	GSG2B,
	GSBattleSpace,  //战场
	GSB2G,	//从战场到游戏  
	GSEndless,	//无尽模式
	GSE2B,	//无尽到战场          
	GSB2E,	//战场到无尽
    GSLottery,
    GSG2L,
    GSL2G,
}

/// <summary>
/// Message callbacks with no argument or with one argument.
/// </summary>
public delegate void CyMessageDelegate();
public delegate void CyMessageDelegate<T>(T Parameter);
