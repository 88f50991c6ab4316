/// <summary>
/// Request payloads: a game-center user base with a phone number, platform id and IMEI, and a
/// scratch-ticket request.
/// </summary>
public class GameCenter_UserDataBase : HttpDataBase
{
    public uint phone;
    public string userid;//String 平台ID
    public uint imei = 0;
}

public class HD_RequestScratchTicket : HD_UserDataBase
{
    public int collection;
    public int CostCoin;
    public int CollectionState;
}
