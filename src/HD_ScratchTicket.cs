/*
 * Reply payloads built on HttpDataBase. HD_ClientBaseHead holds gold, ticket and result-code
 * values, and both the roulette reply and HD_ScratchTicket inherit them. HD_ScratchTicket adds
 * progress, tickets won and award marker lists. GameCenter_ClientBaseHead is a separate header
 * with ticket, coin, collection and new-user fields.
 */
using System.Collections.Generic;
using UnityEngine;

public class HD_ClientBaseHead : HttpDataBase
{
    public int GoldCnt;				// 玩家当前拥有的金币
    public int TicketCnt;			// 玩家当前拥有的券
    public int ResultCode;			// 结果码
}

public class GameCenter_ClientBaseHead : HttpDataBase
{
    public int ticket;
    public int coin;            
    public int collection;      
    public int newuser;         
}
///////////////////////领取刮刮乐奖励////////////////////////////////////////
public class HD_ScratchTicket : HD_ClientBaseHead
{
    public int CurrentTicketState;	// 玩家当前进度
    public int GotTicketCnt;		// 刮出的券
    /// <summary>
    /// These lists start empty rather than null, so a reply whose lists are never assigned can
    /// still be iterated.
    /// </summary>
    public List<int> LeftAwardList = new List<int>();	// 左侧奖励标记
    public List<int> TopAwardList = new List<int>();	// 顶部奖励标记
    public List<int> TickList = new List<int>(); // 瓦片松动标记
    public List<int> LuckyDuckList = new List<int>();	// 奇遇金鸭子标记

    public int CollectionState;
    public int collection;
    public int UserType;
}
