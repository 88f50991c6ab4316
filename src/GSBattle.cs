/// <summary>
/// 战场: the battle space, entered from a normal or endless run; mGameMode is the mode it returns to.
/// </summary>
public class GSBattle : GameState
{
    public GSBattle(EGameMode returnMode)
    {
        mGameMode = returnMode;
        mGameState = EGameState.GSBattleSpace;
    }
}
