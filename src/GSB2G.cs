/*
 * Normal-mode transition state: activation starts a coroutine that waits 1.4 seconds, then clears
 * roles, exits the game scene, releases the environment and calls PopSwitchGS.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GSB2G : GameState {
    public GSB2G() {
        mGameMode = EGameMode.NormalGame;
        mGameState = EGameState.GSB2G;
    }

    public override void SwitchGS() {
        base.SwitchGS();

    }
    protected override void OnActivity() {
        base.OnActivity();
        // No screen effect is created here, so the 1.4-second wait passes without one.
        GameInterface.Instance.DoCoroutine(SwitchBattle);
    }

    protected override void OnDeactivity() {
        base.OnDeactivity();

    }

    private IEnumerator SwitchBattle(ParamTable pt) {
        yield return new WaitForSeconds(1.4f);
        RoleService.Instance.ClearRole();
        CreateBattleSpaceManager.Instance.ExitGameScene();
        EnvironmentManager.Instance.ReleaseEnvironment();
        GameStateManager.Instance.PopSwitchGS();
    }
}
