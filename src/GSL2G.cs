/*
 * Normal-mode state that plays the GameOpenning screen effect on activation, then after 0.7
 * seconds clears roles, releases the environment and calls PopSwitchGS.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GSL2G : GameState {
    public GSL2G() {
        mGameMode = EGameMode.NormalGame;
        mGameState = EGameState.GSL2G;
    }

    public override void SwitchGS() {
        base.SwitchGS();

    }
    protected override void OnActivity() {
        base.OnActivity();
        ScreenEffectManager.Instance.CreateScreenEffect((uint)EScreenEffectType.GameOpenning);
        GameInterface.Instance.DoCoroutine(SwitchBattle);
    }

    protected override void OnDeactivity() {
        base.OnDeactivity();

    }

    private IEnumerator SwitchBattle(ParamTable pt) {
        // The delay is half the 1.4 seconds used by the battle transitions, and no game scene is
        // exited before the pop.
        yield return new WaitForSeconds(0.7f);
        RoleService.Instance.ClearRole();
        EnvironmentManager.Instance.ReleaseEnvironment();
        GameStateManager.Instance.PopSwitchGS();
    }

}
