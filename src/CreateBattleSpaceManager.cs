using UnityEngine;

/// <summary>
/// 战场场景: the battle space's objects hang under pSceneRoot; leaving the battle destroys them.
/// </summary>
public class CreateBattleSpaceManager : SingletonNoMono<CreateBattleSpaceManager>
{
    private GameObject mSceneRoot;

    public Transform pSceneRoot
    {
        get
        {
            if (mSceneRoot == null)
                mSceneRoot = new GameObject("BattleSpace");
            return mSceneRoot.transform;
        }
    }

    public void ExitGameScene()
    {
        if (mSceneRoot != null)
            Object.Destroy(mSceneRoot);
        mSceneRoot = null;
    }
}
