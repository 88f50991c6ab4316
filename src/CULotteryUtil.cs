using System.Security.Cryptography;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Members have no explicit values and number 0 to 5 in order, so reordering changes their values.
/// </summary>
public enum BtnState
{
	BtnGoFinish,    //领取
	BtnCanGet,		//前往完成
	BtnHadGet,		//已领取
	BtnGameIn,		//进游戏（未完成）
	BtnGameCanGet,	//点我领取（完成）
	BtnGameHadGet,	//已领取（游戏内）
}
public enum EGamePanelType
{
	/// <summary>
	/// Game is 0 and is the default.
	/// </summary>
	Game    = 0,
	Lottery,
}
