/*
 * Endless-mode transition state: activation starts a G2B screen effect plus a coroutine that, 1.4
 * seconds later, clears roles, exits the game scene, releases the environment and calls
 * PopSwitchGS.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GSB2E : GameState {
    public GSB2E() {
        mGameMode = EGameMode.EndlessGame;
        mGameState = EGameState.GSB2E;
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
        RoleService.Instance.ClearRole();
        CreateBattleSpaceManager.Instance.ExitGameScene();
        EnvironmentManager.Instance.ReleaseEnvironment();
        // PopSwitchGS runs only after all three teardown calls have returned.
        GameStateManager.Instance.PopSwitchGS();
    }
}
