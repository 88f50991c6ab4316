/*
 * Endless-mode state that moves into battle: activation starts a G2B screen effect and a coroutine
 * which, after 1.4 seconds, runs EnterBattleSpace to clear roles, hide the endless section road
 * and release the environment.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GSE2B : GameState {
    public GSE2B() {
        mGameMode = EGameMode.EndlessGame;
        mGameState = EGameState.GSE2B;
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
        CreateEndlessSectionManager.Instance.HideSectionRoad();
        EnvironmentManager.Instance.ReleaseEnvironment();
        // Switches forward to a new GSBattle built with this state's EndlessGame mode, after the
        // teardown above.
        GameStateManager.Instance.SwitchGS(new GSBattle(mGameMode));
    }
}
