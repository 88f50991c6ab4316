/// <summary>
/// A roulette request with a coin cost, and a roulette reply that adds tickets won and a user type.
/// </summary>
public class HD_RequestRoulette : HD_UserDataBase
{
    public int CostCoin;
}

public class HD_Roulette : HD_ClientBaseHead
{
    public int GotTicketCnt;		// 刮出的券
    public int UserType;
}
