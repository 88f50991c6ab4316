/*
 * Builds a background that scrolls without end from a numbered scenery group, keeping two copies
 * side by side and recycling whichever the camera has left behind. CreateBackground assembles each
 * copy under its own new parent, measures it through BackgroundObjectUnit, and lays the copies out
 * along x with SortList. Each LateUpdate holds every copy at a fixed depth in front of the camera.
 * Once the camera has passed the first copy far enough, LateUpdate moves that copy to the end of
 * the list and lays the row out again. Release despawns all scenery pieces and then destroys the
 * parents, and Destroy calls Release before freeing its resource objects.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 子控制对象
/// </summary>
public class BackgroundObjectUnit
{
    private Transform mBackgroundTrans;
    private Bounds mBackgroundBounds = new Bounds();

    public Transform pBackgroundTrans
    {
        get { return mBackgroundTrans; }
        set { mBackgroundTrans = value; }
    }

    public Bounds pBackgroundBounds
    {
        get { return mBackgroundBounds; }
        set { mBackgroundBounds = value; }
    }

    /// <summary>
    /// 重置边界
    /// </summary>
    public void RecalculateBounds()
    {
        // Starts again from an empty box: Encapsulate adds each child's local mesh bounds, scaled
        // by its localScale and shifted by its localPosition.
        mBackgroundBounds = new Bounds();
        MeshFilter[] meshFilters = mBackgroundTrans.GetComponentsInChildren<MeshFilter>();
        if (meshFilters != null)
        {
            for (int j = 0; j < meshFilters.Length; j++)
            {
                Bounds bounds = meshFilters[j].sharedMesh.bounds;
                bounds.size = Vector3.Scale(bounds.size, meshFilters[j].transform.localScale);
                bounds.center += meshFilters[j].transform.localPosition;

                // Because the starting box sits at the origin with zero size, the result always
                // includes the parent's local origin.
                mBackgroundBounds.Encapsulate(bounds);

            }
        }
    }

    public void Destroy()
    {
        // Release despawns the scenery children before it calls this, so only the parent remains
        // to be destroyed.
        GameObject.Destroy(mBackgroundTrans.gameObject);
        mBackgroundTrans = null;
    }
}
/// <summary>
/// 游戏背景控制
/// 无限滚动
/// </summary>
public class GameBackgroundControl
{
    private const string TAG = "Background";
    /// <summary>
    /// Two copies are enough to cover the view while one of them is being moved ahead.
    /// </summary>
    private const int MAX_BACKGROUND_COUNT = 2;
    /// <summary>
    /// This is overwritten for each copy, so it ends up holding the last copy's bounds width.
    /// </summary>
    private float mWidthSize = 0;
    /// <summary>
    /// This lists every scenery piece across all copies so that Release can hand each one back to
    /// the spawn pool.
    /// </summary>
    private List<Transform> mSceneryList = new List<Transform>();

    private List<ResObject> mResObjList = new List<ResObject>();
    private List<BackgroundObjectUnit> mBackgroundList = new List<BackgroundObjectUnit>();

    public void Init()
    {

    }

    public void Release()
    {
        for (int i = 0; i < mSceneryList.Count; i++)
        {
            SpawnManager.Instance.DespawnScenery(mSceneryList[i]);
        }
        mSceneryList.Clear();

        for (int i = 0; i < mBackgroundList.Count; i++)
        {
            mBackgroundList[i].Destroy();
        }
        mBackgroundList.Clear();
    }

    public void Destroy()
    {
        Release();
        for (int i = 0; i < mResObjList.Count; i++)
        {
            mResObjList[i].Destroy();
        }
        mResObjList.Clear();
    }

    /// <summary>
    /// 创建背景对象
    /// </summary>
    /// <param name="ID"></param>
    public void CreateBackground(string ID)
    {
        // With no ID, no copies exist, and LateUpdate then does nothing because of its count
        // check.
        if (string.IsNullOrEmpty(ID))
        {
            return;
        }

        for (int i = 0; i < MAX_BACKGROUND_COUNT; i++)
        {
            Transform trans = GenerateSceneryGameObjectByID(ID);
            BackgroundObjectUnit obj = new BackgroundObjectUnit();
            obj.pBackgroundTrans = trans;
            Vector3 pos = obj.pBackgroundTrans.position;
            // This depth is only the starting value; from then on, LateUpdate sets z relative to
            // the camera.
            pos.z = 15.4f;
            obj.pBackgroundTrans.position = pos;
            obj.RecalculateBounds();

            mWidthSize = obj.pBackgroundBounds.size.x;
            mBackgroundList.Add(obj);
        }

        SortList();

    }

    public void LateUpdate(float deltaTime)
    {
        if (mBackgroundList.Count > 0)
        {

            Vector3 cameraPos = Camera.main.transform.position;

            //keep background tracking the Z axis
            for (int i = 0; i < mBackgroundList.Count; i++)
            {
                Vector3 pos = mBackgroundList[i].pBackgroundTrans.position;
                pos.z = cameraPos.z + 15.4f;
                mBackgroundList[i].pBackgroundTrans.position = pos;

            }

            // For example, with the first copy at x 0, a width of 40 and the camera at x 61,
            // (int)(61 - 40) = 21 is greater than 20, so the copy is recycled.
            int outDistance = (int)(cameraPos.x - (mBackgroundList[0].pBackgroundTrans.position.x + mWidthSize));
            if (outDistance > mWidthSize / 2)
            {
                BackgroundObjectUnit tmp = mBackgroundList[0];
                mBackgroundList.RemoveAt(0);
                // Rebuilding the bounds from local data drops the centre offset that SortList
                // added, before SortList adds a new one.
                tmp.RecalculateBounds();
                mBackgroundList.Add(tmp);

                SortList();
            }

        }
    }
    private Transform GenerateSceneryGameObjectByID(string ID)
    {
        // int.Parse throws on an ID that is not numeric.
        List<ItemContentStru> cList = SceneryGroupData.Instance.GetContentList(int.Parse(ID));


        

        GameObject tObj = new GameObject();

        tObj.name = "Background:" + ID;

        for (int i = 0; i < cList.Count; i++)
        {
            ItemContentStru stru = cList[i];
            // Each piece is spawned under the Background tag in the background render queue, and
            // its local transform is then set from the group data.
            Transform sTrans = SpawnManager.Instance.SpawnScenery(TAG, stru.id, RenderQueue.BG);
            sTrans.parent = tObj.transform;
            sTrans.localPosition = cList[i].pos;
            sTrans.localRotation = cList[i].rotate;
            sTrans.localScale = cList[i].scale;
            //保存scenery
            mSceneryList.Add(sTrans);
        }


        return tObj.transform;
    }

    private void SortList()
    {
        // The first copy stays where it is and acts as the anchor; only the later copies are
        // moved.
        Vector3 startPos = mBackgroundList[0].pBackgroundTrans.position;
        Bounds b = mBackgroundList[0].pBackgroundBounds;

        float sizeX = b.extents.x;
        // An infinite extent counts as zero so that the positions stay finite.
        if (float.IsInfinity(sizeX))
            sizeX = 0;
        startPos.x += sizeX;


        for (int i = 1; i < mBackgroundList.Count; i++)
        {
            // Every step advances by the first copy's half width. For example, with copy 0 at x 0
            // and extents of 20, copy 1 lands at 0 + 20 + 20 = 40.
            b = mBackgroundList[0].pBackgroundBounds;
            sizeX = b.extents.x;
            if (float.IsInfinity(sizeX))
                sizeX = 0;
            startPos.x += sizeX;

            mBackgroundList[i].pBackgroundTrans.position = startPos;


            Bounds bb = mBackgroundList[i].pBackgroundBounds;
            // The stored bounds are shifted by the new position, so their centre follows the copy
            // until the next recalculation.
            bb.center += startPos;
            mBackgroundList[i].pBackgroundBounds = bb;
        }
    }
}
