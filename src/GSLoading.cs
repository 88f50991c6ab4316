/*
 * UI-mode loading state: JumpGS starts a coroutine that calls ClearSwitchGS, signals level unload
 * through GameInterface and then calls JmpToGS.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GSLoading : GameState {
    const string SCENE_NAME = "LoadingScreen";

    public GSLoading() {
        mGameMode = EGameMode.UI;
        mGameState = EGameState.GSLoading;
    }

    public override void JumpGS() {
        base.JumpGS();
        GameInterface.Instance.DoCoroutine(ClearResources);
    }

    protected override void OnGameStateGoingUnload() {
        base.OnGameStateGoingUnload();
    }

    private IEnumerator ClearResources(ParamTable pt) {
        GameStateManager.Instance.ClearSwitchGS();
        // Each yield return 0 waits one frame, so the clear, the unload and the jump run on
        // separate frames.
        yield return 0;
        GameInterface.Instance.OnLevelGoingUnload();
        yield return 0;
        GameStateManager.Instance.JmpToGS();
    }
}
