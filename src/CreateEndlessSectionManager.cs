using UnityEngine;

/// <summary>
/// 无尽模式路段: the road pieces of the sections hang under pRoadRoot.
/// </summary>
public class CreateEndlessSectionManager : SingletonNoMono<CreateEndlessSectionManager>
{
    private GameObject mRoadRoot;

    public Transform pRoadRoot
    {
        get
        {
            if (mRoadRoot == null)
                mRoadRoot = new GameObject("EndlessSectionRoad");
            return mRoadRoot.transform;
        }
    }

    public void HideSectionRoad()
    {
        if (mRoadRoot != null)
            mRoadRoot.SetActive(false);
    }
}
