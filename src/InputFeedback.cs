/*
 * A singleton system that shows the UI_06 effect under each left mouse press or tap while the game
 * is in the main state. It converts the press to canvas coordinates, places a spawned instance
 * there and records when it appeared. Every late update it despawns an effect older than 0.5
 * seconds. At each level load it spawns one instance and despawns it right away.
 */
using System.Collections.Generic;
using UnityEngine;

//点击反馈
public class InputFeedback : SystemBase
{
    private class FeedbackUnit
    {
        public RectTransform feedBackTrans;

        /// <summary>
        /// Taken from realtimeSinceStartup, so the 0.5-second life does not depend on
        /// Time.timeScale.
        /// </summary>
        public float createTime;
    }

    private const string FEED_BACK_PATH = "Prefabs/DLEffects/UI_06";

    private List<FeedbackUnit> mList = new List<FeedbackUnit>();

    #region 单例

    private static object mLock = new object();

    private static InputFeedback mInstance = null;

    public static InputFeedback Instance
    {
        get
        {
            lock (mLock)
            {
                if (mInstance == null)
                    mInstance = new InputFeedback();

                return mInstance;
            }
        }
    }
    #endregion

    public InputFeedback()
    {

    }

    protected override void OnSystemLevelWasLoaded(int levelId)
    {
        base.OnSystemLevelWasLoaded(levelId);

        Transform obj = SpawnManager.Instance.SpawnItemByPath(FEED_BACK_PATH, 5);
        SpawnManager.Instance.DespawnItem(obj);
    }

    protected override void OnSystemLateUpdate(float deltaTime)
    {
        base.OnSystemLateUpdate(deltaTime);

        if(GameStateManager.Instance.pCurrentGS == null) return;
        // Tap effects only show in the main game state; those already shown expire in any state.
        if(GameStateManager.Instance.pCurrentGS.pGameState == EGameState.GSMain && Input.GetMouseButtonDown(0))
        {
            Vector3 mousePos = Input.mousePosition;

            //屏幕坐标需要转换到UI坐标
            Vector2 v = Vector2.zero;
            // Turns the screen point into local coordinates of the canvas as seen by the UI
            // camera, and writes them into v.
            RectTransformUtility.ScreenPointToLocalPointInRectangle(UIManager.Instance.pCanvase.transform as RectTransform, mousePos, UIManager.Instance.pUICamera, out v);
            mousePos = v;

            RectTransform obj = SpawnManager.Instance.SpawnItemByPath(FEED_BACK_PATH, 5) as RectTransform;
            // Passing false keeps the effect's local values instead of its world position, so the
            // anchoredPosition set next is in canvas space.
            obj.SetParent(UIManager.Instance.pCanvase.transform,false);
            obj.anchoredPosition = mousePos;


            FeedbackUnit unit = new FeedbackUnit();
            unit.feedBackTrans = obj;
            unit.createTime = Time.realtimeSinceStartup;

            mList.Add(unit);
        }

        // At most one expired effect is removed per frame, and the break also stops the loop from
        // skipping the entry that shifts into index i. Since a frame adds at most one effect, the
        // list does not grow without bound.
        for (int i = 0; i < mList.Count; i++)
        {
            if (Time.realtimeSinceStartup - mList[i].createTime > 0.5f)
            {                
                SpawnManager.Instance.DespawnItem(mList[i].feedBackTrans);
                mList.RemoveAt(i);
                break;
            }
        }
    }
}
