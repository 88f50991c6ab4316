/*
 * Normal-mode state that moves into battle: activation starts a G2B screen effect and a coroutine
 * which, after 1.4 seconds, clears roles, hides the section road through CreateSectionManager and
 * releases the environment.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GSG2B : GameState {
    public GSG2B() {
        mGameMode = EGameMode.NormalGame;
        mGameState = EGameState.GSG2B;
    }

    public override void SwitchGS() {
        base.SwitchGS();
    }

    protected override void OnActivity() {
        base.OnActivity();
        ScreenEffectManager.Instance.CreateScreenEffect((uint)EScreenEffectType.G2B);
        GameInterface.Instance.DoCoroutine(SwitchBattle);
    }

    protected override void OnDeactivity() {
        base.OnDeactivity();

    }

    private IEnumerator SwitchBattle(ParamTable pt) {
        yield return new WaitForSeconds(1.4f);
        EnterBattleSpace();
    }

    private void EnterBattleSpace() {
        RoleService.Instance.ClearRole();
        CreateSectionManager.Instance.HideSectionRoad();
        EnvironmentManager.Instance.ReleaseEnvironment();
        // The new GSBattle receives NormalGame from mGameMode; this is a forward switch, not a
        // pop.
        GameStateManager.Instance.SwitchGS(new GSBattle(mGameMode));
    }
}
